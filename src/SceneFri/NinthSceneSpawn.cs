/*
 * Moves its object every frame at speed units per second along each enabled local axis; with
 * several flags set the moves add up, so the object travels diagonally.
 */
using UnityEngine;

namespace Assets.Scripts.SceneFri
{
    class NinthSceneSpawn: MonoBehaviour
    {
        public float speed = 0f;
        [SerializeField]
        private bool moveX = false;
        [SerializeField]
        private bool moveY = false;
        [SerializeField]
        private bool moveZ = false;

        /// <summary>
        /// Translate with Space.Self follows the object's own rotation. moveZ moves toward local
        /// back and moveX toward local left, not forward or right.
        /// </summary>
        void Update()
        {
            if (moveZ)
            {
                transform.Translate(Vector3.back * Time.deltaTime * speed,Space.Self);
            }
            if (moveY)
            {
                transform.Translate(Vector3.up * Time.deltaTime * speed, Space.Self);
            }
            if (moveX)
            {
                transform.Translate(Vector3.left * Time.deltaTime * speed, Space.Self);
            }
        }
    }
}
