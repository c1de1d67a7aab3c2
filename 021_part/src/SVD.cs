using System;

namespace SVD
{
  public class SVD
  {
    // Functions mirrored from recipes.c
    public static float sqrarg;
    public static double dsqrarg;
    public static int imaxarg1, imaxarg2;
    public static int iminarg1, iminarg2;
    public static float maxarg1, maxarg2;
    public static double dmaxarg1, dmaxarg2;
    public static float minarg1, minarg2;

    public unsafe static void nrerror(sbyte* msg)
    {
    }

    public static float pythag(float a, float b)
    {
      float absa = (float)Math.Abs(a);
      float absb = (float)Math.Abs(b);
      if (absa > absb)
      {
        sqrarg = (float)(absb / absa);
        return (float)(absa * Math.Sqrt((sqrarg == 0f ? 0f : (float)(sqrarg * (double)sqrarg)) + 1.0));
      }
      else if (absb == 0f)
        return 0f;
      else
      {
        sqrarg = (float)(absa / absb);
        return (float)(absb * Math.Sqrt((sqrarg == 0f ? 0f : (float)(sqrarg * (double)sqrarg)) + 1.0));
      }
    }

    public static double pythagd(double a, double b)
    {
      double absa = Math.Abs(a);
      double absb = Math.Abs(b);
      if (absa > absb)
      {
        dsqrarg = absb / absa;
        return absa * Math.Sqrt((dsqrarg == 0.0 ? 0.0 : dsqrarg * dsqrarg) + 1.0);
      }
      else if (absb == 0.0)
        return 0.0;
      else
      {
        dsqrarg = absa / absb;
        return absb * Math.Sqrt((dsqrarg == 0.0 ? 0.0 : dsqrarg * dsqrarg) + 1.0);
      }
    }
  }
}
