/*
 * Enumerates device power states, and default(PowerState) is Off, value 0.
 */
namespace Block.SELDERO.Controller
{
    public enum PowerState
    {
        Off, Hibernate, Suspend, ReadyToAcceptCommands, ReadyToFire
    }
}
