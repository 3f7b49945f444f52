/*
 * Affine map that turns a point inside a rect into 0..1 coordinates relative to that rect, rotated
 * by the given cos and sin about the centre (0.5, 0.5). Multiplying the matrix by a Vector2
 * applies it.
 */
using UnityEngine;

/// <summary>
/// 2x3 matrix that maps a rect to normalized, rotated coordinates.
/// </summary>
internal struct Matrix2x3 {
    public float m00, m01, m02, m10, m11, m12;

    public Matrix2x3(Rect rect, float cos, float sin) {
        // Example with cos 1, sin 0 and rect (10,20,100,50): x=10 maps to 0, x=110 maps to 1, and
        // y=20 maps to 0.
        float offsetX = -rect.xMin / rect.width - 0.5f;
        float offsetY = -rect.yMin / rect.height - 0.5f;
        m00 = cos / rect.width;
        m01 = -sin / rect.height;
        m02 = offsetX * cos - offsetY * sin + 0.5f;
        m10 = sin / rect.width;
        m11 = cos / rect.height;
        m12 = offsetX * sin + offsetY * cos + 0.5f;
    }

    public static Vector2 operator *(Matrix2x3 m, Vector2 v) {
        return new Vector2(
            m.m00 * v.x + m.m01 * v.y + m.m02,
            m.m10 * v.x + m.m11 * v.y + m.m12
        );
    }
}
