// Stand-in for Unity's UI module (UnityEngine.UI): Graphic and Image (colour, sprite, raycast
// target, fill, CrossFadeAlpha on the canvas alpha over its duration), Text, Button and
// ScrollRect. Nothing is drawn: the host reads the state.
using System.Collections;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = new Color(1, 1, 1, 1);
        public bool raycastTarget { get; set; } = true;
        /// <summary>The alpha that CrossFadeAlpha fades, apart from color (Unity's canvas renderer alpha).</summary>
        public float canvasAlpha { get; private set; } = 1;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            StopCoroutine("Fade");
            if (duration <= 0 || !gameObject.activeInHierarchy) canvasAlpha = alpha;
            else StartCoroutine("Fade", new[] { alpha, duration, ignoreTimeScale ? 1 : 0 });
        }

        IEnumerator Fade(float[] args)
        {
            float from = canvasAlpha, elapsed = 0;
            while (elapsed < args[1])
            {
                yield return null;
                elapsed += (float)(args[2] == 1 ? Time.unscaledDeltaTime : Time.deltaTime);
                canvasAlpha = from + (args[0] - from) * System.Math.Min(1, elapsed / args[1]);
            }
        }

        public virtual void SetNativeSize() { }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        float fill = 1;

        public Sprite sprite { get; set; }
        public float fillAmount { get { return fill; } set { fill = System.Math.Clamp(value, 0f, 1f); } }
        public int fillOrigin { get; set; }
    }

    public class Text : MaskableGraphic
    {
        public virtual string text { get; set; } = "";
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable { }

    public class ScrollRect : UIBehaviour { }
}
