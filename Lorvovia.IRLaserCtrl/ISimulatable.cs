/*
 * Declares a single read-write flag telling whether the implementing type runs simulated.
 */
namespace Lorvovia.IRLaserCtrl
{
    public interface ISimulatable
    {
        bool IsSimulated { get; set; }
    }
}
