/*
 * When a collider tagged tanksFri, tanksSec or tanksThi enters this trigger, loads the matching
 * prefab from Resources and places a new copy under the object named AR_JT_6. The copy takes its
 * local position, rotation and scale from the object named InstantsTarget. Both objects are looked
 * up by name in Start, so they must exist and be active at that time.
 */
using UnityEngine;
namespace Assets.Scripts.SceneFri
{
    class SixthScenesModelsMove : MonoBehaviour
    {
        GameObject Instents_TargetObj;//创立的实例目标位置
        GameObject TargetPos;//实例化目标的生成位置

        void Start()
        {
            // GameObject.Find returns null for missing or inactive objects, and a later trigger
            // would then fail on the null reference.
            Instents_TargetObj = GameObject.Find("InstantsTarget");
            TargetPos = GameObject.Find("AR_JT_6");
        }

        void OnTriggerEnter(Collider collider)
        {
            if (collider.tag == "tanksFri")
            {
                // Each tag loads its own prefab; since the tags differ, at most one branch runs
                // per trigger, and every entry creates a new copy.
                GameObject Clones = Instantiate(Resources.Load("SceneModel/AR_JT_6_TreeFri", typeof(GameObject))) as GameObject;
                Clones.transform.parent = TargetPos.transform;
                // Local values are copied as plain numbers, so the copy matches the marker's
                // values relative to its new parent, not the marker's world placement.
                Clones.transform.localPosition = Instents_TargetObj.transform.localPosition;
                Clones.transform.localRotation = Instents_TargetObj.transform.localRotation;
                Clones.transform.localScale = Instents_TargetObj.transform.localScale;
            }
            if (collider.tag == "tanksSec")
            {
                GameObject Clone = Instantiate(Resources.Load("SceneModel/AR_JT_6_TreeSec", typeof(GameObject))) as GameObject;
                Clone.transform.parent = TargetPos.transform;
                Clone.transform.localPosition = Instents_TargetObj.transform.localPosition;
                Clone.transform.localRotation = Instents_TargetObj.transform.localRotation;
                Clone.transform.localScale = Instents_TargetObj.transform.localScale;
            }
            if (collider.tag == "tanksThi")
            {
                GameObject Clone = Instantiate(Resources.Load("SceneModel/AR_JT_6_TreeThr", typeof(GameObject))) as GameObject;
                Clone.transform.parent = TargetPos.transform;
                Clone.transform.localPosition = Instents_TargetObj.transform.localPosition;
                Clone.transform.localRotation = Instents_TargetObj.transform.localRotation;
                Clone.transform.localScale = Instents_TargetObj.transform.localScale;
            }
        }
    }
}
