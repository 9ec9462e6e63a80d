/*
 * Checks every frame whether this plane, projected through the main camera, lies fully inside a
 * fixed centred frame in screen pixels. On first entry it sets HasRe and shows the content loading
 * bar after 0.5 s. After 2 s, if the plane is still inside, it hides itself, and when SceneID is 3
 * it also switches to the third scene's content. Leaving the frame cancels both and clears HasRe,
 * which PlayAnimationGenuineValidation reads to pause its sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.SceneFri;
namespace Assets.Scripts.Genuine_Validation
{
    class ScanArea : MonoBehaviour
    {
        public bool HasRe;
        CanvasScaler CanS;
        float X_Sc;

        Vector2 TopLeft_UI;
        Vector2 BottomLeft_UI;
        Vector2 TopRight_UI;
        Vector2 BottomRight_UI;

        Vector3 TopLeft_Pl_W;
        Vector3 BottomLeft_Pl_W;
        Vector3 TopRight_Pl_W;
        Vector3 BottomRight_Pl_W;

        Vector2 TopLeft_Pl_Sc;
        Vector2 BottomLeft_Pl_Sc;
        Vector2 TopRight_Pl_Sc;
        Vector2 BottomRight_Pl_Sc;
        Vector2 PlaneWH;

        public Material plane_Green;
        public Material plane_Red;
        public Material plane_Noting;
        public static ScanArea _InstenceScan;
        void Start()
        {
            // Needs an object named Canvas with a CanvasScaler. X_Sc is the screen width over the
            // reference width, e.g. 1080 / 2160 = 0.5.
            CanS = GameObject.Find("Canvas").gameObject.GetComponent<CanvasScaler>();
            X_Sc = Screen.width / CanS.referenceResolution.x;
        }
        void Awake()
        {
            _InstenceScan = this;
        }
        public int SceneID;
        void Update()
        {
            // The frame spans the screen centre plus or minus 1000 * X_Sc horizontally and 625 *
            // X_Sc vertically; with width 1080 and X_Sc 0.5, it runs from 40 to 1040 px.
            TopLeft_UI = new Vector2(Screen.width - 2000 * X_Sc, Screen.height + 1250 * X_Sc) * 0.5f;
            BottomLeft_UI = new Vector2(Screen.width - 2000 * X_Sc, Screen.height - 1250 * X_Sc) * 0.5f;
            TopRight_UI = new Vector2(Screen.width + 2000 * X_Sc, Screen.height + 1250 * X_Sc) * 0.5f;
            BottomRight_UI = new Vector2(Screen.width + 2000 * X_Sc, Screen.height - 1250 * X_Sc) * 0.5f;
            // The half-extents are half of 62% of the mesh's local x and z bounds. The corners are
            // offset along world x and z from the object's position, so the object's rotation and
            // scale do not change them.
            PlaneWH = new Vector2(this.gameObject.GetComponent<MeshFilter>().mesh.bounds.size.x, this.gameObject.GetComponent<MeshFilter>().mesh.bounds.size.z) * 0.62f * 0.5f;
            TopLeft_Pl_W = this.transform.position + new Vector3(-PlaneWH.x, 0, PlaneWH.y);
            BottomLeft_Pl_W = this.transform.position + new Vector3(-PlaneWH.x, 0, -PlaneWH.y);
            TopRight_Pl_W = this.transform.position + new Vector3(PlaneWH.x, 0, PlaneWH.y);
            BottomRight_Pl_W = this.transform.position + new Vector3(PlaneWH.x, 0, -PlaneWH.y);

            // WorldToScreenPoint returns pixels with the origin at the bottom left, the same space
            // as the frame corners.
            TopLeft_Pl_Sc = Camera.main.WorldToScreenPoint(TopLeft_Pl_W);
            BottomLeft_Pl_Sc = Camera.main.WorldToScreenPoint(BottomLeft_Pl_W);
            TopRight_Pl_Sc = Camera.main.WorldToScreenPoint(TopRight_Pl_W);
            BottomRight_Pl_Sc = Camera.main.WorldToScreenPoint(BottomRight_Pl_W);

            // Every corner must be strictly inside: left corners right of the left edge, right
            // corners left of the right edge, top corners below the top edge, bottom corners above
            // the bottom edge.
            if(
                TopLeft_Pl_Sc.x > TopLeft_UI.x&&
                TopLeft_Pl_Sc.y<TopLeft_UI.y&&
                BottomLeft_Pl_Sc.x>BottomLeft_UI.x&&
                BottomLeft_Pl_Sc.y>BottomLeft_UI.y&&
                TopRight_Pl_Sc.x<TopRight_UI.x&&
                TopRight_Pl_Sc.y<TopLeft_UI.y&&
                BottomRight_Pl_Sc.x<BottomRight_UI.x&&
                BottomRight_Pl_Sc.y>BottomRight_UI.y
                ){
                // HasRe makes the two coroutines start only once per entry into the frame.
                if (!HasRe) {
                    Debug.Log(">>>>> 扫描成功");
                    StartCoroutine("SuccessUI");
                    StartCoroutine(SceneShot(2.0f));
                    HasRe = true;
                }
               
            }
            else
            {
                  // Leaving the frame cancels the coroutines this entry started, so the plane
                  // stays visible and the switch is skipped.
                  HasRe = false;
                  StopAllCoroutines();
            }
        }
        /// <summary>
        /// Shows the content loading bar half a second after entry, unless the plane has left the
        /// frame by then.
        /// </summary>
        IEnumerator SuccessUI() {
            yield return new WaitForSeconds(0.5f);
            Communal.ContentLoadingInterface._IntenfaceConten.IsContentLoadEvent(true,true);
        }
        IEnumerator SceneShot(float isTimes)
        {
            yield return new WaitForSeconds(isTimes);
            if (HasRe)
            {
              
                // Only SceneID 3, set by ImageTargetTrail on detection, switches the UI and shows
                // the third content; otherwise the plane is just hidden.
                if (SceneID == 3)
                {
                    TryOnUIManager._Instance.TrafficIntenfaceChanged(1);
                    Assets.Scripts.SceneFri.DrawThird._Instance.ObjVisibleThird(true);
                    DrawThird._Instance.GetTexture();
                }
                // Deactivating this object stops its Update and any coroutines still running on
                // it.
                this.transform.gameObject.SetActive(false);
            }
        }
    }
}
