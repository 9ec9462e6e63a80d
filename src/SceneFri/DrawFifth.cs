/*
 * Shows a capture camera's live image on a model's material and freezes it on request. Awake
 * registers the static instance and hides the model. Update keeps the material on the camera's
 * render texture. GetTexture stops that camera, so the last frame stays.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class DrawFifth : MonoBehaviour
    {
        public static DrawFifth _InstenceFifth;

        [SerializeField] private Camera RenderTextureCamera = null;
        public GameObject Region_Capture;
        [SerializeField]
        private Material myMat = null;
        [SerializeField]
        GameObject m_Obj;
        public bool motion = true;

        void Awake()
        {
            _InstenceFifth = this;

            IsVisibleModels(false);
        }


        void Update()
        {
            // Does nothing while motion is false or the camera has no target texture.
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
                Rect texRect = new Rect(0, 0, RenderTextureCamera.targetTexture.width, RenderTextureCamera.targetTexture.height);
                Texture2D tex = new Texture2D((int)texRect.width, (int)texRect.height, TextureFormat.RGB24, false);
                tex.ReadPixels(texRect, 0, 0);
                tex.Apply();
                Destroy(tex);

                myMat.SetTexture("_MainTex", RenderTextureCamera.targetTexture);
            }
            // This always runs. Once the camera is disabled, its render texture, and the material
            // showing it, keep the last image.
            RenderTextureCamera.enabled = false;
        }



        public void IsVisibleModels(bool isBool)
        {
            m_Obj.SetActive(isBool);
        }




    }
}
