/*
 * Shows the object's mesh during only one window of a repeating cycle. The timer wraps around
 * TotalAnimationTime, and the renderer is enabled while the timer lies in [StartTime, StartTime +
 * Duration). Awake caches the MeshRenderer, which must exist.
 */
using UnityEngine;

namespace Tiled2Unity
{
    public class TileAnimator : MonoBehaviour
    {
        private float timer;
        private MeshRenderer meshRenderer;

        // Time to animate on/out (in seconds)
        public float StartTime = -1;
        public float Duration = -1;
        public float TotalAnimationTime = -1;

        void Awake()
        {
            meshRenderer = GetComponent<MeshRenderer>();
        }

        void Start()
        {
            this.timer = 0.0f;
        }

        // Update is called once per frame
        void Update()
        {
            this.timer += Time.deltaTime;

            // For example, a total of 1.0 and a timer of 2.3 loops twice down to 0.3. A total of
            // zero or less skips the wrapping, and with the -1 defaults the renderer stays off.
            while (this.TotalAnimationTime > 0 && this.timer > this.TotalAnimationTime)
            {
                this.timer -= this.TotalAnimationTime;
            }

            meshRenderer.enabled = (timer >= this.StartTime) && (timer < this.StartTime + this.Duration);
        }
    }
}
