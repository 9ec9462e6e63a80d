/*
 * Creates and destroys prefabs loaded from Resources: a model, an image target, and an AR camera
 * paired with a scan-planes object. Each method takes 1 to instantiate and any other value to
 * destroy, and the static _InstanceModelsManager set in Awake is the access point.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class ModelsClassManager : MonoBehaviour
    {
        public static ModelsClassManager _InstanceModelsManager;
        private GameObject CameraObj;
        private GameObject ScanObj;
        private List<GameObject> ImageTargetList = new List<GameObject>();
        private List<GameObject> ModelList = new List<GameObject>();

        void Awake()
        {
            _InstanceModelsManager = this;
        }
        public void LoadModel(int counts)
        {
            switch (counts)
            {
                case 1:
                    ModelList.Add(Instantiate(Resources.Load("TragetModels/Conceal Models 3", typeof(GameObject))) as GameObject);
                    break;
                default:
                    // Any value but 1 destroys the oldest model still listed and drops it from
                    // the list; with an empty list this throws.
                    Destroy(ModelList[0]);
                    ModelList.RemoveAt(0);
                    break;
            }
        }
        public void LoadImageTarget(int index)
        {
            switch (index)
            {
                case 1:
                    ImageTargetList.Add(Instantiate(Resources.Load("Imagetargets/ImageTarget 3", typeof(GameObject))) as GameObject);
                    break;
                default:
                    Destroy(ImageTargetList[0]);
                    ImageTargetList.RemoveAt(0);
                    break;
            }
        }


        public void LoadCamera(int index)
        {
            switch (index)
            {
                case 1:
                    CameraObj = Instantiate(Resources.Load("ARcamera/ARCamera", typeof(GameObject))) as GameObject;
                    ScanObj = Instantiate(Resources.Load("Scan/Planes", typeof(GameObject))) as GameObject; 
                    break;
                default:
                    // Both objects are destroyed together, matching how case 1 creates them as a
                    // pair.
                    Destroy(CameraObj);
                    Destroy(ScanObj);
                    break;
            }
        }
    }
}
