/*
 * Checks each frame whether this plane lies wholly inside a fixed on-screen scan frame and, on
 * entering it, runs the scan-success sequence. Update projects four inset corners of the plane
 * through the main camera and compares them with frame corners derived from the screen size and
 * the canvas scale found in Start. The HasRe latch lets each entry start SuccessUI and SceneShot
 * once, and leaving the frame cancels both. SceneShot acts only if the plane is still inside two
 * seconds later; it then reveals the model chosen by SceneID and deactivates this object.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.SceneFri;
using Assets.Scripts.Communal;

namespace Assets.Scripts.UIfoundScripts
{
    class PlaneArea : MonoBehaviour
    {
        /// <summary>
        /// Set on the first frame the plane fits and cleared on every frame it does not; leaving
        /// the frame within two seconds cancels the reveal.
        /// </summary>
        public bool HasRe = false;

        UnityEngine.UI.CanvasScaler CanS;
        /// <summary>
        /// Pixels per canvas reference unit; a 1920-pixel-wide screen with a 2560 reference width
        /// gives 0.75.
        /// </summary>
        float X_Sc;
        Vector2 TopLeft_UI, BottomLeft_UI, TopRight_UI, BottomRight_UI;
        Vector3 TopLeft_Pl_W, BottomLeft_Pl_W, TopRight_Pl_W, BottomRight_Pl_W;
        Vector2 TopLeft_Pl_Sc, BottomLeft_Pl_Sc, TopRight_Pl_Sc, BottomRight_Pl_Sc;
        Vector2 PlaneWH;

        public Material plane_Green;
        public Material plane_Red;
        public Material plane_Noting;

        public static PlaneArea _InstenceArea;
        /// <summary>
        /// Values 1 to 10 select model indices 0 to 9; any other value, including the default 0,
        /// reveals nothing, but prompt 3 still shows and the plane still deactivates.
        /// </summary>
        public int SceneID = 0;


        void Start()
        {
            // Needs an object named Canvas with a CanvasScaler, or this line throws.
            CanS = GameObject.Find("Canvas").gameObject.GetComponent<UnityEngine.UI.CanvasScaler>();
            X_Sc = Screen.width / CanS.referenceResolution.x;
        }

        void Awake()
        {
            _InstenceArea = this;
        }

        // Update is called once per frame
        void Update()
        {
            // The frame is 2000 by 1250 reference units centred on screen, and both sizes scale by
            // X_Sc. On 1920x1080 with X_Sc 0.75 it is 1500 by 937.5 pixels, so this corner is
            // (210, 1008.75).
            TopLeft_UI = new Vector2(Screen.width - 2000 * X_Sc, Screen.height + 1250 * X_Sc)*0.5f;//视窗左上角对应坐标二维
            BottomLeft_UI = new Vector2(Screen.width - 2000 * X_Sc, Screen.height - 1250 * X_Sc)*0.5f;//视窗左下角对应坐标二维
            TopRight_UI = new Vector2(Screen.width + 2000 * X_Sc, Screen.height + 1250 * X_Sc)*0.5f;//视窗右上角对应坐标二维
            BottomRight_UI = new Vector2(Screen.width + 2000 * X_Sc, Screen.height - 1250 * X_Sc)*0.5f;//视窗右下角对应坐标二维

            // Takes the mesh's x and z half extents shrunk to 62 percent. Mesh bounds are local,
            // so the transform's scale and rotation are not applied.
            PlaneWH = new Vector2(this.gameObject.GetComponent<MeshFilter>().mesh.bounds.size.x, this.gameObject.GetComponent<MeshFilter>().mesh.bounds.size.z) * 0.62F * 0.5f;
            TopLeft_Pl_W = this.transform.position + new Vector3(-PlaneWH.x, 0, PlaneWH.y);//平面左上角对应坐标 世界
            BottomLeft_Pl_W = this.transform.position + new Vector3(-PlaneWH.x, 0, -PlaneWH.y);//平面左下角对应坐标 世界
            TopRight_Pl_W = this.transform.position + new Vector3(PlaneWH.x, 0, PlaneWH.y);//平面右上角对应坐标 世界
            BottomRight_Pl_W = this.transform.position + new Vector3(PlaneWH.x, 0, -PlaneWH.y);//平面右下角对应坐标 世界

            TopLeft_Pl_Sc = Camera.main.WorldToScreenPoint(TopLeft_Pl_W);
            BottomLeft_Pl_Sc = Camera.main.WorldToScreenPoint(BottomLeft_Pl_W);
            TopRight_Pl_Sc = Camera.main.WorldToScreenPoint(TopRight_Pl_W);
            BottomRight_Pl_Sc = Camera.main.WorldToScreenPoint(BottomRight_Pl_W);

            // Left corners must be right of the left edge, right corners left of the right edge,
            // top corners below the top edge, and bottom corners above the bottom edge.
            if (TopLeft_Pl_Sc.x > TopLeft_UI.x && TopLeft_Pl_Sc.y < TopLeft_UI.y && BottomLeft_Pl_Sc.x > BottomLeft_UI.x && BottomLeft_Pl_Sc.y > BottomLeft_UI.y && TopRight_Pl_Sc.x < TopRight_UI.x && TopRight_Pl_Sc.y < TopLeft_UI.y && BottomRight_Pl_Sc.x < BottomRight_UI.x && BottomRight_Pl_Sc.y > BottomRight_UI.y)
            {
                if (HasRe == false)
                {
                    Debug.Log(">>>>> 扫描成功");

                    HasRe = true;
                    StartCoroutine("SuccessUI");
                    StartCoroutine("SceneShot");
                }
            }
            else
            {
                // Runs every frame the plane is outside, so prompt 1 is re-sent continuously, and
                // the sequence the last entry started is cancelled.
                HasRe = false;
                StopAllCoroutines();

                TrafficUIManager._Instance.ScanPromptMessage(1);
            }
        }

        /// <summary>
        /// Fires half a second after entry unless the plane has left the frame by then.
        /// </summary>
        IEnumerator SuccessUI()
        {
            yield return new WaitForSeconds(0.5f);

            TrafficUIManager._Instance.ScanPromptMessage(2);

            ContentLoadingInterface._IntenfaceConten.IsContentLoadEvent(true, true);
        }

        /// <summary>
        /// Every branch follows the same sequence: hide scan model SceneID minus one, switch the
        /// interface, show that scene's model, freeze its texture, and mark the scan succeeded.
        /// </summary>
        IEnumerator SceneShot()
        {
            yield return new WaitForSeconds(2);
            if (HasRe == true)
            {
                this.gameObject.GetComponent<Renderer>().material = plane_Noting;
                if (SceneID == 1)
                {
                    TrafficLoadObjManager._Instance.UnidentificationModels(0);

                    TrafficUIManager._Instance.TrafficIntenfaceChanged(1);
                    DrawFrist.instance.VisibleModel(true);
                    DrawFrist.instance.GetTexture();
                    TrafficLoadObjManager._Instance.isScanSucceed = true;

                }
                else if (SceneID == 2)
                {
                    TrafficLoadObjManager._Instance.UnidentificationModels(1);

                    TrafficUIManager._Instance.TrafficIntenfaceChanged(1);
                    playAnimationSec._Instance.VisibleModelSec(true);
                    DrawSecond._Instance.GetTexture();
                    TrafficLoadObjManager._Instance.isScanSucceed = true;
                }

                else if (SceneID == 3)
                {
                    TrafficLoadObjManager._Instance.UnidentificationModels(2);

                    TrafficUIManager._Instance.TrafficIntenfaceChanged(1);    
                    DrawThird._Instance.ObjVisibleThird(true);
                    DrawThird._Instance.GetTexture();
                    TrafficLoadObjManager._Instance.isScanSucceed = true;
                }
                else if (SceneID == 4)
                {
                    TrafficLoadObjManager._Instance.UnidentificationModels(3);

                    TrafficUIManager._Instance.TrafficIntenfaceChanged(1);                    
                    DrawFourth._Instance.IsVisibleModels(true);
                    DrawFourth._Instance.GetTexture();
                    TrafficLoadObjManager._Instance.isScanSucceed = true;
                }
                else if (SceneID == 5)
                {
                    TrafficLoadObjManager._Instance.UnidentificationModels(4);

                    TrafficUIManager._Instance.TrafficIntenfaceChanged(1);   
                    DrawFifth._InstenceFifth.IsVisibleModels(true);
                    DrawFifth._InstenceFifth.GetTexture();
                    TrafficLoadObjManager._Instance.isScanSucceed = true;
                }
                else if (SceneID == 6)
                {
                    TrafficLoadObjManager._Instance.UnidentificationModels(5);

                    TrafficUIManager._Instance.TrafficIntenfaceChanged(1);  
                    DrawSixth._InstenceSixth.IsVisibleModels(true);
                    DrawSixth._InstenceSixth.GetTexture();
                    TrafficLoadObjManager._Instance.isScanSucceed = true; 
                }
                else if (SceneID == 7)
                {
                    TrafficLoadObjManager._Instance.UnidentificationModels(6);

                    TrafficUIManager._Instance.TrafficIntenfaceChanged(1);  
                    DrawSeventh._InstenceSeventh.IsVisibleModel(true);
                    DrawSeventh._InstenceSeventh.GetTexture();
                    TrafficLoadObjManager._Instance.isScanSucceed = true; 
                }
                else if (SceneID == 8)
                {
                    TrafficLoadObjManager._Instance.UnidentificationModels(7);

                    TrafficUIManager._Instance.TrafficIntenfaceChanged(1);  
                    DrawEighth._InstenceEighth.IsVisibleModel(true);
                    DrawEighth._InstenceEighth.GetTexture();
                    TrafficLoadObjManager._Instance.isScanSucceed = true; 
                }
                else if (SceneID == 9)
                {
                    TrafficLoadObjManager._Instance.UnidentificationModels(8);

                    TrafficUIManager._Instance.TrafficIntenfaceChanged(1);  
                    DrawNinth._InstenceNinth.IsVisibleModel(true);
                    DrawNinth._InstenceNinth.GetTexture();
                    TrafficLoadObjManager._Instance.isScanSucceed = true; 
                }
                else if (SceneID == 10)
                {
                    TrafficLoadObjManager._Instance.UnidentificationModels(9);

                   TrafficUIManager._Instance.TrafficIntenfaceChanged(1);  
                    DrawTenth._InstenceTenth.IsVisibleModel(true);
                    DrawTenth._InstenceTenth.GetTexture();
                    TrafficLoadObjManager._Instance.isScanSucceed = true; 
                }

                TrafficUIManager._Instance.ScanPromptMessage(3);
                // Deactivation stops Update, so no further scans are detected while the object is
                // inactive.
                this.transform.gameObject.SetActive(false);
            }
        }

    }
}
