/*
 * Works out the rectangle an effect covers, chosen by the EffectArea value: the graphic's
 * RectTransform rect, a fixed unit square, or the tight bounds of the vertices currently in the
 * VertexHelper. A positive aspect ratio then recalculates one side so that width divided by height
 * equals that ratio.
 */
namespace Coffee.UIExtensions {
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// EffectArea extensions.
    /// </summary>
    public static class EffectAreaExtensions {
        /// <summary>
        /// Shared 0..1 square returned for EffectArea.Character, independent of both the mesh and
        /// the RectTransform.
        /// </summary>
        private static readonly Rect rectForCharacter = new Rect(0, 0, 1, 1);

        /// <summary>
        /// Calculates the effect area.
        /// </summary>
        /// <returns>The effect area.</returns>
        /// <param name="area">Area.</param>
        /// <param name="vh">Vertex helper.</param>
        /// <param name="graphic">Graphic.</param>
        /// <param name="aspectRatio">Aspect ratio.</param>
        public static Rect GetEffectArea(this EffectArea area, VertexHelper vh, Graphic graphic, float aspectRatio = -1) {
            var rect = default(Rect);

            switch (area) {
                case EffectArea.RectTransform: {
                        rect = graphic.rectTransform.rect;
                        break;
                    }
                case EffectArea.Character: {
                        rect = rectForCharacter;
                        break;
                    }
                case EffectArea.Fit: {
                        UIVertex vertex = default(UIVertex);
                        // Fit starts from inverted bounds, with min at float.MaxValue and max at
                        // its negative, so the first vertex sets all four edges. With no vertices
                        // the rect keeps these extremes.
                        float vMax = float.MaxValue;
                        rect.yMin = rect.xMin = vMax;
                        vMax *= -1;
                        rect.yMax = rect.xMax = vMax;

                        for (var i = 0; i < vh.currentVertCount; i++) {
                            vh.PopulateUIVertex(ref vertex, i);

                            rect.xMin = Mathf.Min(rect.xMin, vertex.position.x);
                            rect.yMin = Mathf.Min(rect.yMin, vertex.position.y);
                            rect.xMax = Mathf.Max(rect.xMax, vertex.position.x);
                            rect.yMax = Mathf.Max(rect.yMax, vertex.position.y);
                        }
                        break;
                    }

                // Any other EffectArea value falls back to the RectTransform rect.
                default:
                    rect = graphic.rectTransform.rect;
                    break;
            }

            // The longer side is kept and the other is recalculated, growing from xMin or yMin.
            // Example: 100x400 with ratio 2 becomes 800x400, and 400x100 with ratio 2 becomes
            // 400x200.
            if (0 < aspectRatio) {
                // ShapeまたはSlideのUIが細長い場合はUV座標が正しくないので、アスペクト比を調整する
                if (rect.width < rect.height) {
                    rect.width = rect.height * aspectRatio;
                } else {
                    rect.height = rect.width / aspectRatio;
                }
            }

            return rect;
        }
    }
}
