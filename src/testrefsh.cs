/*
 * Refreshes the linked scroll flow once at start and, while this component is enabled, logs a
 * placeholder whenever scrolling ends.
 */
using UnityEngine;

public class testrefsh : MonoBehaviour
{
    public UI_Control_ScrollFlow _ScrollFlow;
    
	void Start () {
        _ScrollFlow.Refresh();	
	}

    private void OnEnable()
    {
        this._ScrollFlow.MoveEnd += MoveOverEvent;
    }

    void MoveOverEvent(UI_Control_ScrollFlow_Item t)
    {
        Debug.Log("你要做的事情");

    }

    private void OnDisable()
    {
        this._ScrollFlow.MoveEnd -= MoveOverEvent;
    }
}
