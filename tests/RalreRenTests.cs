/*
 * Tests the RalreRen wrappers against the sample producer and update files. A Transport opens the
 * producer, openInterface refreshes its lists and opens an interface, Devices open from that
 * interface, and FWUpdaterList and FWUpdater read and apply update files. Samples finds the sample
 * folder relative to the test build and makes fresh temporary folders, so files one test writes or
 * changes are not seen by another. Lib's log level, XML cache and access wait are process-wide;
 * the tests that change them reset them afterwards, and the assembly attribute runs the tests one
 * at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using RalreRen;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary> The sample producer and update files of stubs/samples. </summary>
    public static class Samples
    {
        /// <summary>
        /// Goes four levels up from the test assembly's folder, then into stubs/samples;
        /// GetFullPath resolves the .. steps.
        /// </summary>
        public static readonly string Dir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Samples).Assembly.Location), "../../../../stubs/samples"));
        public static readonly string Producer = Path.Combine(Dir, "producer.cti");
        public static readonly string Updates = Path.Combine(Dir, "updates");

        /// <summary> A path named name in a new temporary folder. </summary>
        public static string Temp(string name)
        {
            // A new GUID in N form, 32 hex digits, gives each call its own folder, so calls with
            // the same name get separate files.
            string dir = Path.Combine(Path.GetTempPath(), "GenICamFWUpdate.Tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary> A copy of the file in a new temporary folder, for cameras whose updates no other test sees. </summary>
        public static string TempCopy(string file)
        {
            string copy = Temp(Path.GetFileName(file));
            File.Copy(file, copy);
            return copy;
        }
    }

    /// <summary> RalreRen's calls on the native stand-in and the sample producer (stubs/samples). </summary>
    public class RalreRenTests
    {
        /// <summary>
        /// The interface list is refreshed before an interface is opened by index, and the device
        /// list before devices are opened; NumInterfaces is 0 before the refresh. Both waits are
        /// 1000 ms, and their results are not checked.
        /// </summary>
        static Interface openInterface(Transport tl, int index)
        {
            tl.UpdateInterfaceList(1000);
            var face = new Interface(tl, index);
            face.UpdateDeviceList(1000);
            return face;
        }

        [Fact]
        public void LibLogsAtItsLevelWithItsAttributes()
        {
            Lib.Init();
            string log = Samples.Temp("lib.csv");
            Lib.SetLogAttr(LogAttr.Location, true);
            Lib.SetLogAttr(LogAttr.Timestamp, false);
            // The log level and attributes are process-wide and are set before StartLog.
            Lib.LogLevel = LogLevel.Error;
            Assert.True(Lib.GetLogAttr(LogAttr.Location));
            Assert.False(Lib.GetLogAttr(LogAttr.Timestamp));
            Assert.Equal(LogLevel.Error, Lib.LogLevel);
            Assert.Equal(Result.OK, Lib.StartLog(log, false));
            Result r;
            new Transport(Samples.Producer, out r).Dispose();
            new Transport(Samples.Producer + ".missing", out r).Dispose();
            Assert.Equal(Result.OK, Lib.StopLog());
            // Sets the process-wide level to All for later tests.
            Lib.LogLevel = LogLevel.All;

            var lines = File.ReadAllLines(log);
            // At Error level, the producer that opens logs nothing and the missing one logs its
            // failure, so the file holds one line.
            var line = Assert.Single(lines);
            // With Timestamp off, the line begins with the level and then the native call's name.
            Assert.StartsWith("Error,JCL_OpenTransport,", line);
            Assert.Contains("producer.cti.missing failed: IOError", line);
        }

        [Fact]
        public void XMLCacheEnableNeedsTheModelsXMLInTheCacheDir()
        {
            // The default cache folder is kept so the finally block can restore it.
            string defaultDir = Lib.XMLCacheDir;
            Assert.NotEqual("", defaultDir);
            // The cache folder becomes a fresh temp folder, and this path is where the test writes
            // RC-100's XML later.
            string xml = Samples.Temp("RC-100.xml");
            Lib.XMLCacheDir = Path.GetDirectoryName(xml);
            Lib.XMLCacheEnable = true;
            try
            {
                Result r;
                using (var tl = new Transport(Samples.Producer, out r))
                using (var face = openInterface(tl, 0))
                {
                    // Camera 0 of interface 0 is an RC-100. With the cache on and no RC-100.xml,
                    // the default open fails with InvalidFile, while the overload given false
                    // still opens.
                    using (var dev = new Device(face, 0, out r)) { Assert.Equal(Result.InvalidFile, r); }
                    using (var dev = new Device(face, 0, false, out r)) { Assert.Equal(Result.OK, r); }
                    File.WriteAllText(xml, "<RegisterDescription/>");
                    // Once the file exists the default open succeeds, though the file holds only a
                    // root element.
                    using (var dev = new Device(face, 0, out r)) { Assert.Equal(Result.OK, r); }
                }
            }
            finally
            {
                // Cache settings are process-wide, so they are restored even when an assertion
                // fails.
                Lib.XMLCacheEnable = false;
                Lib.XMLCacheDir = defaultDir;
            }
        }

        [Fact]
        public void DiscoveryListsInterfacesDevicesAndTheirIdentity()
        {
            Result r;
            using (var tl = new Transport(Samples.Producer, out r))
            {
                Assert.Equal(Result.OK, r);
                Assert.Equal("U3V", tl.TLType);
                Assert.Equal("RalreRen stand-in producer", tl.DisplayName);
                // Before UpdateInterfaceList runs, the transport reports no interfaces.
                Assert.Equal(0, tl.NumInterfaces);
                using (var face = openInterface(tl, 1))
                {
                    Assert.Equal(2, tl.NumInterfaces);
                    Assert.True(face.IsOpened);
                    Assert.Equal(1, face.Index);
                    // Interface 1 has three devices, and the third has an empty model name.
                    Assert.Equal(3, face.NumDevices);
                    Assert.Equal("", face.GetDeviceModelName(2));
                    using (var dev = new Device(face, 0, out r))
                    {
                        Assert.Equal(Result.OK, r);
                        Assert.True(dev.IsOpened);
                        // Device 0 of interface 1 is the RC-200 with serial 2001, and its ID joins
                        // the model and the serial with a hyphen.
                        Assert.Equal(new[] { "RC-200-2001", "Ralre", "RC-200", "U3V", "Ralre RC-200", "top", "2001", "2.0.0" },
                            new[] { dev.ID, dev.VendorName, dev.ModelName, dev.TLType, dev.DisplayName, dev.UserDefinedName, dev.SerialNumber, dev.Version });
                        Assert.Equal(AccessStatus.OpenReadWrite, dev.AccessStatus);
                        Assert.Equal(1000000000UL, dev.TimestampFrequency);
                    }
                }
            }
        }

        [Fact]
        public void ProducerFileThatIsMissingOrMalformedDoesNotOpen()
        {
            Result r;
            // A missing file gives IOError, while a file that exists but whose text the parser
            // refuses gives InvalidFile.
            using (var tl = new Transport(Samples.Producer + ".missing", out r)) { Assert.Equal(Result.IOError, r); }
            foreach (var text in new[] { "[Interface]\n", "[Producer]\nTLType = U3V\n[Camera]\nModelName = X\n",
                "[Producer]\n[Interface]\n[Camera]\nFeature = Width Integer RW 1\n", "[Producer]\nno equals sign\n" })
            {
                // Each text goes into its own fresh folder.
                string file = Samples.Temp("bad.cti");
                File.WriteAllText(file, text);
                using (var tl = new Transport(file, out r)) { Assert.Equal(Result.InvalidFile, r); }
            }
        }

        [Fact]
        public void BusyCameraDoesNotOpen()
        {
            Result r;
            using (var tl = new Transport(Samples.Producer, out r))
            using (var face = openInterface(tl, 1))
            using (var dev = new Device(face, 1, out r))
            {
                // Device 1 of interface 1 is busy: the open ends in AccessDenied and the Device
                // stays unopened, yet the using block still disposes it.
                Assert.Equal(Result.AccessDenied, r);
                Assert.False(dev.IsOpened);
            }
        }

        [Fact]
        public void MemoryWritesReadBackAndSlowDownWithAccessWait()
        {
            Result r;
            using (var tl = new Transport(Samples.Producer, out r))
            using (var face = openInterface(tl, 0))
            using (var dev = new Device(face, 1, out r))
            {
                var data = new byte[] { 1, 2, 3, 4 };
                Assert.Equal(Result.OK, dev.Write(0x100, data, 4));
                var buf = new byte[8];
                Assert.Equal(Result.OK, dev.Read(0xFE, buf, 8));
                // Four bytes are written at 0x100, then eight are read from 0xFE: 0xFE and 0xFF
                // are 0, 0x100 to 0x103 hold 1 to 4, and 0x104 and 0x105 are 0.
                Assert.Equal(new byte[] { 0, 0, 1, 2, 3, 4, 0, 0 }, buf);
                // A read of 8 bytes from 65532 would run 4 bytes past 65536, so it is refused with
                // InvalidArgs.
                Assert.Equal(Result.InvalidArgs, dev.Read(65536 - 4, buf, 8));

                var big = new byte[65536];
                var watch = Stopwatch.StartNew();
                // With access wait 1, reading all 65536 bytes takes at least 500 ms. The wait is
                // reset to 0 in finally because it is process-wide.
                Lib.SetAccessWait(1);
                try { Assert.Equal(Result.OK, dev.Read(0, big, big.Length)); }
                finally { Lib.SetAccessWait(0); }
                Assert.True(watch.ElapsedMilliseconds >= 500, watch.ElapsedMilliseconds + " ms");
            }
        }

        [Fact]
        public void FeaturesByNameAndIndexWithTheirValuesAndLimits()
        {
            Result r;
            using (var tl = new Transport(Samples.Producer, out r))
            using (var face = openInterface(tl, 0))
            using (var dev = new Device(face, 0, out r))
            {
                // Camera 0 of interface 0 has 12 features, and Width is at index 5.
                Assert.Equal(12, dev.NumFeatures);
                var width = dev.GetFeatureAt(dev.GetFeatureIndex("Width"));
                Assert.Equal(new object[] { true, NodeType.Integer, "Width", "Width", AccessMode.RW, true, 5 },
                    new object[] { width.IsValid, width.Type, width.Name, width.DisplayName, width.AccessMode, width.IsVisible, width.Index });
                long min, max, inc, value;
                width.GetMin(out min); width.GetMax(out max); width.GetInc(out inc);
                // Width runs from 16 to 1280 in steps of 16; 1024 is 16 × 64, so it is accepted.
                Assert.Equal(new long[] { 16, 1280, 16 }, new[] { min, max, inc });
                Assert.Equal(Result.OK, width.SetValue(1024L));
                width.GetValue(out value);
                Assert.Equal(1024, value);

                var exposure = dev.GetFeature("ExposureTime");
                double d;
                Assert.Equal(Result.OK, exposure.SetValue(2500.5));
                exposure.GetValue(out d);
                Assert.Equal(2500.5, d);
                exposure.GetInc(out d);
                // ExposureTime takes doubles in steps of 0.5.
                Assert.Equal(0.5, d);

                var reverse = dev.GetFeature("ReverseX");
                string s;
                Assert.Equal(Result.OK, reverse.SetValue(true));
                reverse.GetValue(out s);
                // A boolean read back as a string gives true in lower case.
                Assert.Equal("true", s);

                var label = dev.GetFeature("DeviceLabel");
                label.GetValue(out s);
                Assert.Equal("front door", s);
                Assert.Equal(Result.OK, label.SetValue("back door"));
                dev.GetFeature("DeviceUserID").GetValue(out s);
                // DeviceUserID reads the same text as the device's UserDefinedName.
                Assert.Equal(dev.UserDefinedName, s);

                var format = dev.GetFeature("PixelFormat");
                // PixelFormat entries can be found by name, by index or by value: Mono12 is entry
                // 1 and BayerRG8 is entry 2. Setting by name or by integer value changes the same
                // feature, and a string read gives the entry's name.
                Assert.Equal(3, format.NumEnumEntries);
                var entry = format.GetEnumEntry("Mono12");
                entry.GetValue(out value);
                Assert.Equal(new object[] { true, NodeType.EnumEntry, "Mono12", 1, AccessMode.RO, 17825797L },
                    new object[] { entry.IsValid, entry.Type, entry.DisplayName, entry.Index, entry.AccessMode, value });
                Assert.Equal("BayerRG8", format.GetEnumEntry(2).Name);
                Assert.Equal(Result.OK, format.SetValue("Mono12"));
                format.GetValue(out value);
                Assert.Equal("Mono12", format.GetEnumEntryByValue(value).Name);
                Assert.Equal(Result.OK, format.SetValue(17301513L));
                format.GetValue(out s);
                Assert.Equal("BayerRG8", s);

                var save = dev.GetFeature("UserSetSave");
                Assert.Equal(Result.OK, save.Execute());
                // Execute returns at once; the command reports done only later, checked here after
                // 50 ms, with its result in the out value.
                Assert.False(save.IsExecuteDone());
                System.Threading.Thread.Sleep(50);
                Assert.True(save.IsExecuteDone(out r));
                Assert.Equal(Result.OK, r);
            }
        }

        [Fact]
        public void FeatureValuesOutOfRangeReadOnlyOrOfAnotherTypeAreRefused()
        {
            Result r;
            using (var tl = new Transport(Samples.Producer, out r))
            using (var face = openInterface(tl, 0))
            using (var dev = new Device(face, 0, out r))
            {
                var width = dev.GetFeature("Width");
                // 2048 is above the maximum of 1280.
                Assert.Equal(Result.InvalidArgs, width.SetValue(2048L));
                // 650 lies within 16 to 1280 but off the 16 step, since 650 − 16 = 634 is not a
                // multiple of 16.
                Assert.Equal(Result.InvalidArgs, width.SetValue(650L));
                // A double given to an integer feature gives NotImplemented rather than
                // InvalidArgs.
                Assert.Equal(Result.NotImplemented, width.SetValue(640.0));
                Assert.Equal(Result.InvalidArgs, dev.GetFeature("ExposureTime").SetValue(1.0));
                // Read-only features refuse writes with AccessDenied.
                Assert.Equal(Result.AccessDenied, dev.GetFeature("DeviceTemperature").SetValue(40.0));
                Assert.Equal(Result.AccessDenied, dev.GetFeature("DeviceVersion").SetValue("9.9.9"));
                // Mono16 is not one of PixelFormat's three entries.
                Assert.Equal(Result.InvalidArgs, dev.GetFeature("PixelFormat").SetValue("Mono16"));
                var missing = dev.GetFeature("NoSuchFeature");
                // An unknown name still returns a feature object, marked invalid, and reading it
                // gives InvalidObject.
                Assert.False(missing.IsValid);
                long value;
                Assert.Equal(Result.InvalidObject, missing.GetValue(out value));
            }
        }

        [Fact]
        public void UpdateFileUpdatesTheCameraItFitsWithProgress()
        {
            // The producer copy keeps the updated version away from other tests.
            string producer = Samples.TempCopy(Samples.Producer);
            Result r;
            // The updater moved out of the list is disposed before the list, because using blocks
            // end in reverse order.
            using (var list = new FWUpdaterList(Path.Combine(Samples.Updates, "Ralre_1.2.0_2.2.0.guf")))
            using (var updater = list.MoveUpdater(0))
            using (var tl = new Transport(producer, out r))
            using (var face = openInterface(tl, 0))
            {
                // This file holds two updaters, and the one at index 0 brings version 1.2.0.
                Assert.Equal(2, list.NumUpdaters);
                Assert.Equal("1.2.0", updater.GetInfo("Version"));
                // The release notes here use bare line feeds, which the program's text box shows
                // with CRLF.
                Assert.Equal("Version 1.2.0\n- Adds 12-bit pixel formats", updater.GetInfo("ReleaseNotes"));
                // An unknown key gives an empty string.
                Assert.Equal("", updater.GetInfo("NoSuchKey"));
                using (var dev = new Device(face, 0, out r))
                {
                    Assert.True(updater.CheckTargetDevice(dev));
                }
                var calls = new List<Tuple<FWUpdateCallbackType, string, int>>();
                // ExecUpdate calls back on this thread, so the plain list needs no locking.
                r = updater.ExecUpdate(face, 0, (type, text, ms) => calls.Add(Tuple.Create(type, text, ms)));

                Assert.Equal(Result.OK, r);
                Assert.Equal(FWUpdateCallbackType.Begin, calls.First().Item1);
                // The run ends with Success, which carries the new version and 0 ms remaining.
                Assert.Equal(Tuple.Create(FWUpdateCallbackType.Success, "Updated to version 1.2.0", 0), calls.Last());
                var partial = calls.Where(c => c.Item1 == FWUpdateCallbackType.Partial).ToList();
                Assert.Equal(10, partial.Count);
                Assert.Equal("Writing firmware 100%", partial.Last().Item2);
                // The ten Partial steps end at 100 percent, and the remaining time falls from the
                // first step to the last.
                Assert.True(partial.First().Item3 > partial.Last().Item3);
                Assert.Contains(calls, c => c.Item1 == FWUpdateCallbackType.Step && c.Item2 == "Verifying");
            }
            // The camera keeps its new version for the rest of the process.
            using (var tl = new Transport(producer, out r))
            using (var face = openInterface(tl, 0))
            using (var dev = new Device(face, 0, out r))
            {
                // A fresh Transport on the same producer copy sees the new version.
                Assert.Equal("1.2.0", dev.Version);
            }
        }

        [Fact]
        public void UpdateThatDoesNotFitOrCannotReachTheCameraEndsInError()
        {
            Result r;
            using (var list = new FWUpdaterList(Path.Combine(Samples.Updates, "RC-100_1.1.0.guf")))
            using (var updater = list.MoveUpdater(0))
            using (var tl = new Transport(Samples.Producer, out r))
            using (var face = openInterface(tl, 1))
            {
                using (var dev = new Device(face, 0, out r))
                {
                    // Interface 1 holds RC-200 cameras, so the RC-100_1.1.0.guf updater does not
                    // fit its device 0.
                    Assert.False(updater.CheckTargetDevice(dev));
                }
                foreach (int index in new[] { 0, 1 })
                {
                    var types = new List<FWUpdateCallbackType>();
                    r = updater.ExecUpdate(face, index, (type, text, ms) => types.Add(type));
                    // Device 0 does not fit and gives InvalidArgs, and device 1 is the busy camera
                    // and gives AccessDenied. In both cases the callback sees only Begin, then
                    // Error.
                    Assert.Equal(index == 0 ? Result.InvalidArgs : Result.AccessDenied, r);
                    Assert.Equal(new[] { FWUpdateCallbackType.Begin, FWUpdateCallbackType.Error }, types.ToArray());
                }
            }
            // A producer file is not an update file, so the list opens with no updaters.
            Assert.Equal(0, new FWUpdaterList(Samples.Producer).NumUpdaters);
        }
    }
}
