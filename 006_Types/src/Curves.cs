// The Hermite and Catmull-Rom cubics of one coordinate, shared by Vector2, Vector3 and Vector4,
// worked out in double precision as XNA does.
static class Curves
{
    public static float Hermite(float p1, float t1, float p2, float t2, float amount)
    {
        double s = amount, s2 = s * s, s3 = s2 * s;
        return (float)(p1 * (2.0 * s3 - 3.0 * s2 + 1.0) + p2 * (3.0 * s2 - 2.0 * s3) + t1 * (s3 - 2.0 * s2 + s) + t2 * (s3 - s2));
    }

    public static float CatmullRom(float p0, float p1, float p2, float p3, float amount)
    {
        float s2 = amount * amount;
        double s3 = (double)s2 * amount;
        return (float)(0.5 * (2.0 * p1 + (p2 - p0) * amount
            + (2.0 * p0 - 5.0 * p1 + 4.0 * p2 - p3) * s2 + (3.0 * p1 - p0 - 3.0 * p2 + p3) * s3));
    }
}
