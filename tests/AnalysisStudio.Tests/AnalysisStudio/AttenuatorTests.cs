/*
 * Checks that a CompoundAttenuator on a USB connection to an IR6455Controller, initialized without
 * homing, reads back each power it is set to from its mesh table.
 */
using System.Linq;
using AnalysisStudio.Actuators;
using AnalysisStudio.NanoIR;
using Lorvovia.Config;
using Lorvovia.Ir6455Usb;
using Xunit;

namespace AnalysisStudio.Tests
{
    /// <summary> The mesh attenuator on the IR6455 controller stand-in, without a program start. </summary>
    public class AttenuatorTests
    {
        [Fact]
        public void CompoundAttenuator_InitializedWithoutMotors_PowerReadsBackAsSet()
        {
            // Clearing first drops devices left on the bus by other tests, so DeviceId 1 is the
            // only device that Connect(1) can find.
            CyUSBBus.Devices.Clear();
            CyUSBBus.Devices.Add(new IR6455Controller { DeviceId = 1 });
            var usb = new Ir6455Usb();
            usb.Connect(1);
            // Three rows map powers 1, 0.5 and 0.1 to positions of wheel motors 5 and 6. Each
            // power set below is one of these rows.
            var meshDef = new MeshAttenuatorDescriptor
            {
                WheelMotors = new[] { "5", "6" }.Select(i => new IR6455PolarMotorParams { enabled = true, name = "Mesh Wheel " + i, strIndex = i }).ToArray(),
                PowerPositions = new[]
                {
                    new MeshConfig { Power = 1, WheelPositions = new[] { 0.0, 0.0 } },
                    new MeshConfig { Power = 0.5, WheelPositions = new[] { 400.0, 0.0 } },
                    new MeshConfig { Power = 0.1, WheelPositions = new[] { 400.0, 800.0 } },
                },
            };
            var attenuator = new CompoundAttenuator();
            attenuator.Initialize(usb, meshDef, false); // no homing: the wheels' actuators are not made

            attenuator.Power = 0.5;
            Assert.Equal(0.5, attenuator.Power);
            attenuator.Power = 0.1;
            Assert.Equal(0.1, attenuator.Power);
        }
    }
}
