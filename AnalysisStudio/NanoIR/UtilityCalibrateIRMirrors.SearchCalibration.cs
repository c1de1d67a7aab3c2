#define ExtendHardwareAccess

using Lorvovia;
using Lorvovia.Plot;
using Lorvovia.PlugIns;
using Lorvovia.PlugIns.Analysis2D;
using AnalysisStudio.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Forms;


namespace AnalysisStudio.NanoIR
{
	public partial class UtilityCalibrateIRMirrors : Form
	{
#if ExtendHardwareAccess
		void Calibrate2(WaitHandle cxEvent, Action<Exception> callback)
		{
			if (cxEvent == null)
			{
				cxEvent = new ManualResetEvent(false);
			}
			if (callback == null)
			{
				if ((MeritChannel == null) || (MeritChannel.IsDisabled))
				{
					throw new Exception("No channel selected for data acquisition.");
				}
				object localchannel = MeritChannel.CreateChannel();
				if (localchannel == null)
				{
					throw new Exception("Error initializing channel for data acquisition.");
				}
				// Start a thread to periodically update the colors of the plot...
				ManualResetEvent killUpdateThread = new ManualResetEvent(false);
				AutoResetEvent calcUpdateEvent = new AutoResetEvent(false);
				Thread updateColorsThread = new Thread((o) =>
				{
					try
					{
						WaitHandle[] events = { killUpdateThread, calcUpdateEvent };
						int index = 1;
						while (index == 1)
						{
							index = WaitHandle.WaitAny(events);
							UpdateColors(m_heightMap);
						}
					}
					catch (Exception exc) { Program.ShowErrorMessage(exc, "Update Colors Error"); }
				});
				try
				{
					if (localchannel is Lorvovia.Data.ZIChannel) ((Lorvovia.Data.ZIChannel)localchannel).Subscribe();
					if (localchannel is Lorvovia.Data.CompoundChannel) ((Lorvovia.Data.CompoundChannel)localchannel).Subscribe();
					updateColorsThread.Start();
					// Set up a waitable event to be used when the tune quad phase is complete...
					IAsyncResult result = BeginInvoke((Action)(() =>
					{
						CreateMap();
						UpdateZoom();
					}));
					EventWaitHandle tuneComplete = new ManualResetEvent(false);
					m_rtDirector.NanoIR.IRLaser.SetParameter(Lorvovia.IRLaserCtrl.Parameter.DGMode, m_rtDirector.NanoIR.IR6455Config.DGMode);
					m_rtDirector.NanoIR.IRLaser.SetWavelength(Wavenumber, (wavenumber, ex) =>
					{
						tuneComplete.Set();
						ManagerRealTimeNanoIR.VerifyLaser(ex, nameof(m_rtDirector.NanoIR.IRLaser.SetWavelength), m_rtDirector.NanoIR.IRLaser.LaserCtrl);
					});
					m_rtDirector.NanoIR.IRSetLaserPower(LaserPower, Wavenumber);
					if (m_rbPolarizerUnitsDeg.Checked || (!m_rtManagerActuators.IRRotaryPolarizerEnabled))
					{
						m_rtManagerActuators.IRSetRotaryPolarizer(m_tbPolarization.Value, LaserPower, Wavenumber);
					}
					else
					{
						m_rtDirector.NanoIR.IRLaser.LaserCtrl.FocusOffsetPolarization = 0.0;
						if (m_rtManagerActuators.RotaryPolarizer.Configuration is Actuators.IR6455RotaryPolarizer)
						{
							try
							{
								m_rtManagerNanoIR.IR6455.motorMoveAbsolute(
									(m_rtManagerActuators.RotaryPolarizer.Configuration as Actuators.IR6455RotaryPolarizer).AxisId,
									m_tbPolarization.Value,
									Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.BeamPathAntiBacklashEnabled);
							}
							catch (Exception exc)
							{
								Actuators.ManagerRealTimeActuators.VerifyMotorMove(false, "Rotary Polarizer");
								Program.WriteToErrorLog(exc);
							}
						}
						else if (m_rtManagerActuators.RotaryPolarizer.Configuration is Actuators.EZHR17ENMotor.Configuration)
						{
							m_rtManagerActuators.RotaryPolarizer.MoveTo(m_rtManagerActuators.ConvertRP_MicrostepsToDeg(m_tbPolarization.Value));
						}
						else
						{
							throw new Exception("Unsupported 'Rotary Polarizer' motor type.");
						}
					}
					switch (CurSteeringSet)
					{
						case SteeringSet.M13M14:
							MoveM20(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM20Value(Wavenumber));
							MoveM30(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM30Value(Wavenumber));
							MoveMREFX(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetMREFXValue(Wavenumber));
							MoveMREFY(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetMREFYValue(Wavenumber));
							break;
						case SteeringSet.M20M30:
							MoveM13(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM13Value(Wavenumber));
							MoveM14(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM14Value(Wavenumber));
							MoveMREFX(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetMREFXValue(Wavenumber));
							MoveMREFY(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetMREFYValue(Wavenumber));
							break;
						case SteeringSet.MREF:
							MoveM13(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM13Value(Wavenumber));
							MoveM14(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM14Value(Wavenumber));
							MoveM20(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM20Value(Wavenumber));
							MoveM30(m_rtManagerNanoIR.IRLaser.LaserCtrl.GetM30Value(Wavenumber));
							break;
					}
					MoveOAPX();
					MoveOAPY();
					MoveM40(CurStrategy);
					EndInvoke(result);
					PeakOutOfRange.Reset();
					if (cxEvent.WaitOne(0)) return;
					m_curPt = 0;
					m_curX = m_xStart;
					m_curY = m_yStart;
					MoveMirror(SteeringAxis.X, m_curX);
					MoveMirror(SteeringAxis.Y, m_curY);
					m_rtManagerActuators.IRFocusAdjustPosition(m_rtManagerActuators.GetFocusValue(Wavenumber));
					m_rtManagerActuators.IROAPFocusAdjustPosition(m_rtManagerActuators.GetFocusValue(Wavenumber));
					WaitHandle.WaitAny(new WaitHandle[] { tuneComplete, cxEvent }, m_rtDirector.NanoIR.IRLaser.LaserCtrl.DefaultTimeout);
					if (cxEvent.WaitOne(0)) return;
					ManagerRealTimeNanoIR.VerifyLaser(tuneComplete.WaitOne(0), nameof(m_rtDirector.NanoIR.IRLaser.SetWavelength)+" - timeout", m_rtDirector.NanoIR.IRLaser.LaserCtrl);
					m_rtManagerActuators.IRWaitForAllMotors(TimeSpan.FromSeconds(20), cxEvent);
					// Waiting may have timed-out for the actuators to move, but we still need to expose the tip to laser irradiation.
					if (cxEvent.WaitOne((int)m_rtManagerNanoIR.IR6455Config.SettleTime)) return;
					m_rtDirector.NanoIR.IRStartLaser(TimeSpan.FromMinutes(3), this.cxEvent);
					if (!m_rtDirector.NanoIR.IRLaserOn) throw new Exception("Unable to start IR laser.");
					while ((!cxEvent.WaitOne(0)) && (m_curPt < (Resolution * Resolution)))
					{
						double curValue = m_rtDirector.AFM.SampleChannel(localchannel);
						int y = (((m_curPt / Resolution) % 2) == 0) ? m_curPt % Resolution : (Resolution - (m_curPt % Resolution) - 1); // First look for the x,y coordinates that aqcuires data points in a zigzag pattern.
						int x = (m_curPt / Resolution);
						m_results[(Resolution * x) + y] = curValue;
						int imageX = y;
						int imageY = Resolution - x - 1;
						m_heightMap.Data[(Resolution * imageY) + imageX] = (float)curValue;
						m_curPt++;
						calcUpdateEvent.Set();
						UpdateProgressBar();
						if (m_curPt < Resolution * Resolution)
						{
							if ((m_curPt % Resolution) == 0)
							{
								m_curY = Math.Min(m_curY + ResolutionInUnits, m_yEnd);
								MoveMirror(SteeringAxis.Y, m_curY);
								WaitMirrorStopped(SteeringAxis.Y, TimeSpan.FromSeconds(8), cxEvent);
							}
							else
							{
								if (((m_curPt / Resolution) % 2) == 0)
								{
									m_curX = Math.Min(m_curX + ResolutionInUnits, m_xEnd);
								}
								else
								{
									m_curX = Math.Max(m_curX - ResolutionInUnits, m_xStart);
								}
								MoveMirror(SteeringAxis.X, m_curX);
								WaitMirrorStopped(SteeringAxis.X, TimeSpan.FromSeconds(8), cxEvent);
							}
						}
						// Scan speed should not be limited by the travel distance of the SteeringMirrors (~5 ms), but rather
						// the travel distance/speed of the OAPX or OAPY depending on scan direction.
						// Also the SettleTime has been shown to be a limiting factor as well. Not an Error per se, but sub-optimal.
						cxEvent.WaitOne(TimeSpan.FromMilliseconds((double)Lorvovia.Config.ConfigFile<Lorvovia.Config.ConfigFileIR6455>.Config.SettleTime));
					}
				}
				finally
				{
					try
					{
						killUpdateThread.Set();
						if ((updateColorsThread != null) && updateColorsThread.IsAlive)
						{
							if (!updateColorsThread.Join(TimeSpan.FromSeconds(1)))
							{
								updateColorsThread.Abort();
								Thread.Sleep(TimeSpan.FromSeconds(0.5));
							}
						}
					}
					catch (Exception exc) { Program.ShowErrorMessage(exc, "Update Thread Cleanup Error"); }
					try
					{
						if (localchannel is IDisposable) (localchannel as IDisposable).Dispose();
					}
					catch (Exception exc) { Program.ShowErrorMessage(exc, "Local Channel Cleanup Error"); }
				}
			}
			else if (!ThreadPool.QueueUserWorkItem(_ =>
			{
				Exception exc = null;
				try { Calibrate2(cxEvent, null); }
				catch (Exception e) { exc = e; }
				finally { callback(exc); }
			}))
			{
				throw new Exception("Insufficient system resources.");
			}
		}
#endif // ExtendHardwareAccess
		static double binSearch(double min, double max, double key, double tol, Func<double, double> eval, WaitHandle cxEvent)
		{
			if (max <= min) return min;
			double upper = key * (1.0 + tol);
			double lower = key * (1.0 - tol);
			double probe = Math.Min(max, Math.Max(min + 0.01, (min + max) / 2.0));
			if ((probe >= max) || (probe <= min) || cxEvent.WaitOne(0)) return min;
			double value = eval(probe);
			if (value > upper) return binSearch(min, probe, key, tol, eval, cxEvent);
			if (value < lower) return binSearch(probe, max, key, tol, eval, cxEvent);
			return probe;
		}
		public static double goldenSectionSearch(double a, double b, double c, double tau, Func<double, double> f, WaitHandle cxEvent)
		{
			double gr = (Math.Sqrt(5) + 1) / 2;
			double resphi = 2 - gr;
			double x;
			if ((c - b) > (b - a)) { x = b + resphi * (c - b); }
			else { x = b - resphi * (b - a); }
			if ((Math.Abs(c - a) < tau * (Math.Abs(b) + Math.Abs(x))))
			{
				double fc = f(c);
				double fa = f(a);
				if (fa < fc) return a;
				else if (fc < fa) return c;
				return (c + a) / 2;  // The return value doesn't matter if there are 2 or more 0's, since they're all equal...
			}
			if (cxEvent.WaitOne(0)) return b; // short curcuit route, b has been processed already... but precission was sacrificed.
			double fx = f(x);
			double fb = f(b);
			if (fx == fb)
			{
				// Try to find a better pair of values first...
				if (f(c) < fb) return goldenSectionSearch(b, ((b + c) / 2), c, tau, f, cxEvent);
				if (f(a) < fb) return goldenSectionSearch(a, ((a + b) / 2), b, tau, f, cxEvent);
				return b; // The return value doesn't matter if there are 2 or more 0's, since they're all equal...
			}
			if (fx < fb)
			{
				if ((c - b) > (b - a)) return goldenSectionSearch(b, x, c, tau, f, cxEvent);
				else return goldenSectionSearch(a, x, b, tau, f, cxEvent);
			}
			else
			{
				if ((c - b) > (b - a)) return goldenSectionSearch(a, b, x, tau, f, cxEvent);
				else return goldenSectionSearch(x, b, c, tau, f, cxEvent);
			}
		}
		double CalculateRangeInUnits(int zoomValue)
		{
			// m_tbZoom.Maximum is representative of the furthest zoomed-out view...
			return RangeZoomInnerLimit * Math.Pow(2, m_tbZoom.Maximum - zoomValue);   // e.g. (0.01 um to 163.84um , if using Microns) || (0.00001 V to 0.16384 V, if using the Volts setting)...
		}
		double GetSpotDiameter()
		{
			double[][] fineData = Resample(GetData2D(), 50, 50);
			var conversionFactor = (RangeInUnits / 49.0); // The length of the data array should always be 50...
			var fwhm = conversionFactor * BeamProfileForm.FWHM(fineData);
			var invEsq = conversionFactor * BeamProfileForm.OneOverESquaredWidth(fineData);
			var secMom = conversionFactor * BeamProfileForm.SecondMomentWidth(fineData);
			ConsoleOut(String.Format("spot: FWHM= {0:0.##} {3}, 1/e²= {1:0.##} {3}, D4σ= {2:0.##} {3}", fwhm, invEsq, secMom, RangeUnitString));
			switch (SpotConvention)
			{
				case SpotDiameter.FWHM: return fwhm;
				case SpotDiameter.InvESquared:
				default: return invEsq;
				case SpotDiameter.SecondMoment: return secMom;
			}
		}
		double CalculatePeakToPeakAmplitude(double[] data)
		{
			if (data == null || data.Length == 0) return 0.0;
			return Math.Abs(data.Max() - data.Min());
		}
		void CalculateOptimalXYLocations()
		{
			double[][] fineData = Resample(GetData2D(), 50, 50);
			BeamProfileForm.PointD center = BeamProfileForm.FindCentroid(fineData);
			var x = m_heightMap.MinX + center.X * (m_heightMap.MaxX - m_heightMap.MinX) / (fineData.Length - 1);
			var y = m_heightMap.MinY + center.Y * (m_heightMap.MaxY - m_heightMap.MinY) / (fineData[0].Length - 1);
			OptimalX = x;
			OptimalY = y;
		}
		static double StandDeviation(double[] values)
		{
			if (values != null && values.Length > 1)
			{
				double m = Mean(values);
				double sumSqDiffs = 0.0;
				for (int i = 0; i < values.Length; i++)
				{
					var diff = values[i] - m;
					sumSqDiffs += diff * diff;
				}
				return Math.Sqrt(sumSqDiffs / (values.Length - 1));
			}
			return 0.0;
		}
		static double Mean(double[] values)
		{
			if ((values == null) || (values.Length == 0)) return 0;
			return values.Average();
		}
		private double[][] GetData2D()
		{
			double[][] result = Enumerable.Range(0, Resolution).Select(i => new double[Resolution]).ToArray();
			for (int j = 0; j < Resolution; j++)
			{
				for (int k = 0; k < Resolution; k++)
				{
					result[k][j] = m_results[k + j * Resolution];
				}
			}
			return result;
		}
		double[][] Resample(double[][] data, int xRes, int yRes)
		{
			var res = new PlugInResolution();
			res.Input = GetPlugInData(data);
			var resView = (ControlResolution)res.View;
			resView.X = xRes; // 40 was too small
			resView.Y = yRes; // 40 was too small
			resView.Mode = ControlResolution.InterpolationMode.BiLinear;
			res.Do();
			return ((PlugInData2D)res.Output[0]).Data;
		}
		PlugInDataCollection GetPlugInData(double[][] data)
		{
			var input = new PlugInDataCollection();
			input.Add(new PlugInData2D(data, RangeUnitString, m_heightMap.MinX, m_heightMap.MaxX, RangeUnitString, m_heightMap.MinY, m_heightMap.MaxY, "V"));
			return input;
		}
		static MirrorCalibrationEntry[] DeepCopy(MirrorCalibrationEntry[] list)
		{
			var result = new List<MirrorCalibrationEntry>();
			foreach (var item in list)
				result.Add(new MirrorCalibrationEntry(item));
			return result.ToArray();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	} // end partial class
} // end namespace
