/*
 * Integration tests for the Garvodor.OpusToolkitNet classes, which talk over DDE to an opus.exe
 * process. OpusProgram is an xUnit class fixture: xUnit creates one for OpusToolkitTests, its
 * constructor starts the process and waits for its DDE name file, and Dispose kills the process
 * after the class's last test. Each test writes its spectrum or method files into the fixture's
 * temporary Folder. It then checks either the values read back or, for commands that fail, the
 * command line carried by the thrown OpusException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using Garvodor.OpusToolkitNet;
using Garvodor.OpusToolkitNet.Analysis;
using Garvodor.OpusToolkitNet.Commands;
using Garvodor.OpusToolkitNet.Datablocks;
using Garvodor.OpusToolkitNet.Files;
using Garvodor.OpusToolkitNet.Info;
using Garvodor.OpusToolkitNet.OPC;
using Garvodor.OpusToolkitNet.Parameters;
using NDde.Client;
using Xunit;

namespace AnalysisStudio.Tests.OpusToolkitNet
{
    /// <summary>Runs the OPUS program stand-in (stubs/Opus) for the tests and ends it after them.</summary>
    public sealed class OpusProgram : IDisposable
    {
        /// <summary>
        /// Process id of opus.exe, kept so Dispose can find the process again; on Mono it is the id
        /// the shell printed, not one from Process.Start.
        /// </summary>
        private readonly int _opus;
        /// <summary>
        /// A GUID in the name gives each fixture its own folder. The constructor creates it last,
        /// and Dispose deletes it with all its files.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "opus-tests-" + Guid.NewGuid().ToString("N"));

        public OpusProgram()
        {
            // The name file is deleted first, so a file left by an earlier run can't end the wait
            // below before the new process is up.
            string nameFile = DdeNameService.FileOf("OPUS", "System");
            File.Delete(nameFile);
            // opus.exe has to sit beside the test assembly, in the application base directory.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "opus.exe");
            // Mono.Runtime exists only under Mono, so a null type means the process can be started
            // directly.
            if (Type.GetType("Mono.Runtime") == null)
                _opus = Process.Start(exe).Id;
            else
            {
                // started from a shell, and known by its id only: Mono names a process it holds by its file path
                var sh = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"mono '" + exe + "' >/dev/null 2>&1 & echo $!\"")
                    { UseShellExecute = false, RedirectStandardOutput = true });
                // The first output line is the `$!` of the shell, the id of the job it put in the
                // background.
                _opus = int.Parse(sh.StandardOutput.ReadLine());
            }
            // Polls up to 300 times at 100 ms, about 30 s; on timeout the loop just ends and the
            // constructor does not throw.
            for (int i = 0; i < 300 && !File.Exists(nameFile); i++) Thread.Sleep(100);
            Directory.CreateDirectory(Folder);
        }

        public string Spectrum(string name)
        {
            string path = Path.Combine(Folder, name);
            // An AB block with unit, date and time lines, then five x y pairs from 4000 down to
            // 400. Each call overwrites the file of that name and returns its full path.
            File.WriteAllText(path, "[AB]\nDXU=WN\nDYU=AB\nDAT=10/12/2026\nTIM=12:00:00\n4000 0.1\n3100 0.25\n2200 0.4\n1300 0.3\n400 0.05\n");
            return path;
        }

        public void Dispose()
        {
            // The process is found again by the id saved in the constructor.
            Process.GetProcessById(_opus).Kill();
            Directory.Delete(Folder, true);
        }
    }

    public class OpusToolkitTests : IClassFixture<OpusProgram>
    {
        private readonly OpusProgram _opus;

        public OpusToolkitTests(OpusProgram opus)
        {
            _opus = opus;
        }

        [Fact]
        public void Command_LongerThanOneDdeItem_RunsInOpus()
        {
            // 300 characters of comment text for WRITE_PARAMETER.
            string comment = new string('c', 300);
            var command = new OpusCommand();
            command.Command("OPUS_PARAMETERS");
            command.Command("WRITE_PARAMETER CMT " + comment);
            // Only the start of the reply is checked: "OK", an empty line, then "DDETest".
            Assert.StartsWith("OK\n\nDDETest\n", command.CommandResult);
            var read = new ReadParameters { UnloadFile = false };
            // Read back with an empty file name, the value must equal the whole 300-character text
            // written by the command above.
            read.ReadParameter(new List<string> { "CMT" }, "");
            Assert.Equal(new List<string> { comment }, read.ParamValues);
        }

        [Fact]
        public void LoadFile_ThenReadData_GivesTheSpectrumAsXYPairs()
        {
            string file = _opus.Spectrum("load.0");
            var load = new LoadFiles();
            load.LoadFile(file);
            // The reader gets the CloneCount that LoadFile set; for the first load of this file it
            // is 1.
            var reader = new ReadSpectralData { CloneCount = load.CloneCount };
            // The result is keyed by x, so each of the five pairs written by Spectrum comes back
            // under its wavenumber.
            Dictionary<double, double> xy = reader.ReadData(file, true);
            Assert.Equal((ushort)1, load.CloneCount);
            Assert.Equal(5, xy.Count);
            Assert.Equal(0.1, xy[4000]);
            // Values after 4000 are compared to six decimal places only.
            Assert.Equal(0.4, xy[2200], 6);
            Assert.Equal(0.05, xy[400], 6);
            // XUnits comes from the DXU line of the file.
            Assert.Equal("WN", reader.XUnits);
        }

        [Fact]
        public void CheckBlock_ChecksTheCloneItsCountNames_OrThePlainFileWithoutCount()
        {
            string file = _opus.Spectrum("clones.0");
            var load = new LoadFiles();
            load.LoadFile(file);
            File.WriteAllText(file, "[TR]\nDXU=WN\n4000 0.9\n400 0.8\n");
            new LoadFiles().LoadFile(file); // a second clone, holding TR and no AB
            // With the first load's CloneCount, the check looks at that clone. AB, which it holds,
            // is found, and TR, now the only block in the file on disk, is not.
            var check = new CheckDataBlocks { CloneCount = load.CloneCount, UnloadFile = false };
            check.CheckBlock(file, "AB");
            Assert.NotEqual(1, check.DatablockStatus); // 1: block not found
            check.CheckBlock(file, "TR");
            Assert.Equal(1, check.DatablockStatus);
            // CheckBlock leaves the CloneCount it was given unchanged.
            Assert.Equal(load.CloneCount, check.CloneCount);
            // Without a CloneCount the block is looked for in the file on disk. Each Spectrum call
            // rewrites plain.0 with only an AB block.
            var plain = new CheckDataBlocks();
            plain.CheckBlock(_opus.Spectrum("plain.0"), "AB");
            Assert.NotEqual(1, plain.DatablockStatus);
            plain.CheckBlock(_opus.Spectrum("plain.0"), "TR");
            Assert.Equal(1, plain.DatablockStatus);
        }

        [Fact]
        public void WriteParms_SavesTheValueThatReadParameterReturns()
        {
            string file = _opus.Spectrum("params.0");
            new WriteParameters().WriteParms(file, "CMT", "washed sample");
            // WriteParms puts the parameter into the file itself as NAME=value.
            Assert.Contains("CMT=washed sample", File.ReadAllText(file));
            var read = new ReadParameters();
            // Values come back in the order the names were asked for.
            read.ReadParameter(new List<string> { "CMT", "DXU" }, file);
            Assert.Equal(new List<string> { "washed sample", "WN" }, read.ParamValues);
        }

        [Fact]
        public void ReadParameter_OneOpusParameter_GivesItsValueAlone()
        {
            new WriteParameters().WriteParms("", "NAM", "sample 7");
            var read = new ReadParameters { UnloadFile = false };
            // With one name given as a string, ParamValues compares equal to the bare value rather
            // than to a one-item list.
            read.ReadParameter("NAM", "");
            Assert.Equal("sample 7", read.ParamValues);
        }

        [Fact]
        public void OpusInfo_GivesVersionAndUser()
        {
            var version = new GetOpusVersion();
            Assert.True(version.GetVersion());
            Assert.Equal("20200527", version.OpusVersion);
            Assert.True(new Opus().CheckOpus());
            var user = new UserName();
            user.GetUserName();
            // The name reported must match the test process's own user.
            Assert.Equal(Environment.UserName, user.UsersName);
        }

        [Fact]
        public void OpusErrorReply_BecomesOpusExceptionWithItsMessage()
        {
            // The two-argument LoadFile takes a folder and a file name. The error reply becomes
            // the exception's Message, and commandline holds the command that was sent.
            var ex = Assert.Throws<OpusException>(() => new LoadFiles().LoadFile(_opus.Folder, "missing.0"));
            Assert.Equal("The file does not exist.", ex.Message);
            Assert.Contains("DAF='missing.0'", ex.commandline);
        }

        [Fact]
        public void AnalysisCommands_UnderDecimalCommaCulture_SendFractionalValuesWithPoints()
        {
            string file = _opus.Spectrum("noise.0");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE writes 2200.5 as "2200,5", so the assertions fail if a command is built with
            // the current culture. The old culture is restored in finally because the thread runs
            // later tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // Both calls throw; only the command line in the exception is checked. NF1 gets
                // 3100.5, the second number passed, and NF2 the first.
                var sn = Assert.Throws<OpusException>(() => new SignalToNoise { SaveResults = false }.PerformSn(file, 2200.5, 3100.5, false, false));
                Assert.Contains("NF1=3100.5, NF2=2200.5,", sn.commandline);
                var mev = Assert.Throws<OpusException>(() => new MultiEvaluation { SaveResults = false }.PerformMultiEvaluation1(file, file, 1.5, 2, 3, 4, 5));
                // Whole numbers such as 2 are sent with no decimal part.
                Assert.Contains("MP1=1.5, MP2=2,", mev.commandline);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Integration_KeepsTheDataBlockAsSet_ForTheNextCall()
        {
            string method = Path.Combine(_opus.Folder, "area.int");
            File.WriteAllText(method, ""); // the stand-in runs no Integrate: OPUS answers each with an error
            string ab = _opus.Spectrum("integ-ab.0"), tr = Path.Combine(_opus.Folder, "integ-tr.0");
            File.WriteAllText(tr, "[TR]\nDXU=WN\n4000 0.9\n400 0.8\n");
            var integration = new Integration { SaveResults = false };
            // The first call uses the AB file, yet the next one, on a file holding only TR, names
            // TR in its command.
            Assert.Throws<OpusException>(() => integration.IntegrateFile(ab, method, Integration.EnumIntegrationMode.Overwrite));
            var ex = Assert.Throws<OpusException>(() => integration.IntegrateFile(tr, method, Integration.EnumIntegrationMode.Overwrite));
            Assert.Contains("integ-tr.0\":TR]", ex.commandline);
            // After Datablock is set to AB by hand, the following IntegrateFile names AB again,
            // even with a failed ReadIntegrationResults in between.
            integration.Datablock = "AB";
            Assert.Throws<OpusException>(() => integration.ReadIntegrationResults(ab, 0)); // no AB/INTEG report yet
            ex = Assert.Throws<OpusException>(() => integration.IntegrateFile(ab, method, Integration.EnumIntegrationMode.Overwrite));
            Assert.Contains("integ-ab.0\":AB]", ex.commandline);
        }

        [Fact]
        public void OpcWriteDouble_UnderDecimalCommaCulture_SendsTheValueWithAPoint()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var ex = Assert.Throws<OpusException>(() => new OpcComms().OPCWriteValue("1", "2", "3", 0.25));
                // The three item strings and the value follow the command word, separated by
                // single spaces.
                Assert.Equal("OPC_ITEM_WRITE_DOUBLE 1 2 3 0.25", ex.commandline);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void RunMacro_OpusErrorWithTwoParameters_StaysAnOpusException()
        {
            // Spectrum is used here only to create a file named macro.mtx.
            string macro = _opus.Spectrum("macro.mtx");
            var ex = Assert.Throws<OpusException>(() => new Macros().RunMacro(macro, new List<string> { "a", "b" }));
            // Both macro parameters are joined by a comma inside one quoted MPA value.
            Assert.Contains("MPA='a,b'", ex.commandline);
        }
    }
}
