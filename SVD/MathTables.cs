/*
 * Clamps a long into [min, max], testing max before min.
 */
namespace SVD
{
  public class MathTables
  {
    public static long ClampValue(long input, long min, long max)
    {
      return (input > max)?  max : (input >= min) ? input : min;
    }
  }
}
