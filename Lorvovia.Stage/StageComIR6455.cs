using System;

namespace Lorvovia.Stage
{
    /// <summary>
    /// Stage axes whose motor controllers are reached through the IR6455 board.
    /// The board is owned and connected by the application: this only hands it to the axes.
    /// </summary>
    public class StageComIR6455 : StageCom
    {
        public StageComIR6455(Lorvovia.Ir6455Usb.Ir6455Usb ir6455)
        {
            IR6455 = ir6455;
        }

        public Lorvovia.Ir6455Usb.Ir6455Usb IR6455 { get; private set; }

        /// <summary>
        /// Empty because the board belongs to the application and stays connected.
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// Opens nothing. It only reports whether the application has already connected the board.
        /// </summary>
        public override bool Connect()
        {
            return IsConnected();
        }

        public override bool Disconnect()
        {
            // The parent owns the board connection.
            return true;
        }

        public override bool IsConnected()
        {
            return IR6455 != null && IR6455.IsConnected();
        }
    }
}
