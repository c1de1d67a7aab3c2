/*
 * Declares a consumer contract with a begin call carrying the wavenumber range and acquisition
 * settings, a call delivering a double array with its wavenumber increment, and a completion call.
 */
using AnalysisStudio.SNOM;
using Lorvovia.PlugIns.Analysis;

namespace AnalysisStudio.BroadbandFTIR
{
    public interface IOpusDataConsumer
    {
        void DataBegin(double wnStart, double wnEnd, double spectralResolution_Wn, double laserPulseRate_kHz, TipLocation tipLocation, double laserPower_Percent);
        void ReceiveData(double[] data, double dataIncrement_Wn);
        void DataComplete();
    }
}
