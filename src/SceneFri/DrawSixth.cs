/*
 * Feeds a render-texture camera's output into a material's _MainTex and shows or hides one model.
 * While motion is true, Update reassigns the camera's target texture every frame. GetTexture
 * assigns it once more and then turns the camera off, so the texture keeps its last rendered
 * frame. Awake hides the model at start.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri{
    class DrawSixth : MonoBehaviour
    {
        /// <summary>
        /// Static handle for other scripts; whichever instance ran Awake last is the one stored
        /// here.
        /// </summary>
        public static DrawSixth _InstenceSixth;
        [SerializeField]
        private Camera RenderTextureCamera;
        public GameObject Region_Capture;
        [SerializeField]
        private Material myMat;
        [SerializeField]
        private GameObject m_Obj;
        public bool motion = true;

        void Awake()
        {
            _InstenceSixth = this; 
            IsVisibleModels(false);
        }

        void Update()
        {
            if (motion && RenderTextureCamera.targetTexture)
            {
                myMat.SetTexture("_MainTex", RenderTextureCamera.targetTexture);
            }
        } 

        public void GetTexture()
        {
            if (RenderTextureCamera.targetTexture)
            {
                RenderTexture.active = RenderTextureCamera.targetTexture;
                Rect rect = new Rect(0, 0, RenderTextureCamera.targetTexture.width, RenderTextureCamera.targetTexture.height);
                Texture2D t2d = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
                t2d.ReadPixels(rect, 0, 0);
                t2d.Apply();
                Destroy(t2d);
                myMat.SetTexture("_MainTex", RenderTextureCamera.targetTexture);
            }
            RenderTextureCamera.enabled = false;
        }

        public void IsVisibleModels(bool isBool)
        {
            m_Obj.SetActive(isBool);
        }
    }
}
