namespace CommonLib.Curve
{
    /// <summary>
    /// Eases a ratio through a curve key type (NONE and linear keep it); the ratio is clamped to
    /// [0, 1].
    /// </summary>
    public sealed class CurveKeyResolver
    {
        public static readonly CurveKeyResolver Default = new CurveKeyResolver();

        public float resolveF(float t, CurveKeyTypeEnum type)
        {
            t = t < 0f ? 0f : t > 1f ? 1f : t;
            switch (type)
            {
                case CurveKeyTypeEnum.constant:
                    return t < 1f ? 0f : 1f;
                case CurveKeyTypeEnum.SIN2:
                    var s = (float)System.Math.Sin(t * System.Math.PI / 2.0);
                    return s * s;
                default:
                    return t;
            }
        }
    }
}
