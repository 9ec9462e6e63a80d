/*
 * Stand-in for the cover-flow UI control (UI_Control_ScrollFlow, UI_Control_ScrollFlow_Item): a
 * row of its child items, the current one in the middle at full size and the others beside it,
 * smaller. A drag moves the flow; when it is let go, the flow settles on the nearest item and
 * raises MoveEnd with it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_Control_ScrollFlow_Item : MonoBehaviour
{
}

public class UI_Control_ScrollFlow : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public float spacing = 400f;
    public event Action<UI_Control_ScrollFlow_Item> MoveEnd;

    private readonly List<UI_Control_ScrollFlow_Item> items = new List<UI_Control_ScrollFlow_Item>();
    private float position;
    private int target;
    private bool settling;

    /// <summary>Finds the child items and lays them out around the current one.</summary>
    public void Refresh()
    {
        items.Clear();
        foreach (Transform child in transform.children)
        {
            UI_Control_ScrollFlow_Item item = child.GetComponent<UI_Control_ScrollFlow_Item>();
            if (item)
            {
                items.Add(item);
            }
        }
        Layout();
    }

    private void Layout()
    {
        for (int i = 0; i < items.Count; i++)
        {
            float offset = i - position;
            float scale = Math.Max(0.4f, 1f - 0.2f * Math.Abs(offset));
            items[i].transform.localPosition = new Vector3(offset * spacing, 0, 0);
            items[i].transform.localScale = new Vector3(scale, scale, 1);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        settling = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        position = Mathf.Clamp(position - eventData.delta.x / spacing, 0, Math.Max(0, items.Count - 1));
        Layout();
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        target = (int)Math.Round(position);
        settling = items.Count > 0;
    }

    void Update()
    {
        if (!settling)
        {
            return;
        }
        float step = 4f * Time.deltaTime;
        position = Math.Abs(target - position) <= step ? target : position + Math.Sign(target - position) * step;
        Layout();
        if (position == target)
        {
            settling = false;
            if (MoveEnd != null)
            {
                MoveEnd(items[target]);
            }
        }
    }
}
