/*
 * Reads the device's sensors through one of several versioned laser-operation service clients and
 * converts the reply into the version-independent SensorDataType. ReadSensors checks the client
 * fields in a fixed order: 2017_04, 2016_05, 2015_05, 2014_07, then 2014_04. Only the first
 * non-null one builds a request, makes the call and reads the reply. Optional scalar readings are
 * copied only when the reply flags them as present, and per-tuner readings are re-keyed through
 * cvtToTunerNumber_ into dictionaries. The 2014 schemas always request every sensor, so the
 * caller's selection and update interval only reach the device through the three later clients.
 */
using PRIVATE_ = global::PRIVATE_;

namespace Block.SELDERO.Controller {
    
    
    /// <summary>
    /// Proxy for wrapping & deprecating calls provided by the API for the related Web Service Reference.
    /// </summary>
    public partial class Proxy : Block.SELDERO.Controller.IBasicPersistence, Block.SELDERO.Controller.IConfiguration, Block.SELDERO.Controller.IDeciceManagement, Block.SELDERO.Controller.ILaserOperation, Block.SELDERO.Controller.ILowLevelHardwareAccess, Block.SELDERO.Controller.IManufacturing, Block.SELDERO.Controller.IScanPersistence {
        
        /// <summary>
        /// Read one or more sensors.
        /// </summary>
        /// <param name="sensorsToRead">Specifies set of sensors to read. If unspecified, gets most recently available value for all sensors.</param>
        /// <param name="timeBetweenUpdates">How often to update values of sensors to read.</param>
        public SensorDataType ReadSensors(System.Collections.Generic.ISet<SensorDataKind> sensorsToRead, Block.Common.duration timeBetweenUpdates = null) {
            // The result is created before any branch runs so that every branch fills the same
            // object. Any reading the chosen schema lacks, or the device leaves out, keeps
            // whatever value SensorDataType gives it on construction.
            SensorDataType result = new SensorDataType();
            // Exactly one branch runs. It is picked by the first non-null client field in this
            // chain, so if several client fields are set, only the earliest one in the chain is
            // used and the others are ignored for this call.
            if ((this.laserOpClient_2017_04_ != null)) {
                // The request is built from the 2017_04 generated types. It cannot be shared with
                // the other branches because each schema version has its own distinct classes,
                // even where the field names match.
                PRIVATE_::SELDERO_v2017_04.SensorRequestReadType request = new PRIVATE_::SELDERO_v2017_04.SensorRequestReadType();
                // This list is only filled in the explicit-selection path below, though it is
                // created for both paths.
                System.Collections.Generic.List<PRIVATE_::SELDERO_v2017_04.SensorRequestReadTypeSensor> requesttmp = new System.Collections.Generic.List<PRIVATE_::SELDERO_v2017_04.SensorRequestReadTypeSensor>();
                // A null set means "every sensor", which is sent as a single
                // SensorRequestReadTypeAll item. An empty but non-null set takes the else path
                // instead and sends an empty Items array, which is not the same request.
                if ((sensorsToRead == null)) {
                    PRIVATE_::SELDERO_v2017_04.SensorRequestReadTypeAll[] alltmp = new PRIVATE_::SELDERO_v2017_04.SensorRequestReadTypeAll[1];
                    alltmp[0] = new PRIVATE_::SELDERO_v2017_04.SensorRequestReadTypeAll();
                    // The stale-data tolerance can only be set on the "all sensors" item. When
                    // specific sensors are listed, timeBetweenUpdates is not sent at all. The
                    // duration travels as its durationStr text, not as a number.
                    if ((timeBetweenUpdates != null)) {
                        alltmp[0].staleDataTolerance = timeBetweenUpdates.durationStr;
                    }
                    // Items holds one of two shapes: either a one-element array containing the All
                    // item, or an array of individual Sensor items. The two shapes are never
                    // mixed.
                    request.Items = alltmp;
                }
                else {
                    // Each requested kind becomes its own Sensor item. Because the input is a set,
                    // no kind is listed twice, and the order of items follows the set's
                    // enumeration order.
                    foreach (Block.SELDERO.Controller.SensorDataKind element in sensorsToRead) {
                        PRIVATE_::SELDERO_v2017_04.SensorRequestReadTypeSensor tmp = new PRIVATE_::SELDERO_v2017_04.SensorRequestReadTypeSensor();
                        // The controller enum is mapped to the service enum by member name:
                        // ToString yields the name and Enum.Parse looks it up in the 2017_04 enum,
                        // case-sensitively. For example, a kind named DetectorTemperature becomes
                        // the service member DetectorTemperature. If the service enum has no
                        // member of that name, Enum.Parse throws ArgumentException and nothing is
                        // sent.
                        tmp.Value = ((PRIVATE_::SELDERO_v2017_04.SensorDataKind)(System.Enum.Parse(typeof(PRIVATE_::SELDERO_v2017_04.SensorDataKind), element.ToString())));
                        requesttmp.Add(tmp);
                    }
                    // The list becomes an array because the generated Items property takes an
                    // array, not a list.
                    request.Items = requesttmp.ToArray();
                }
                // This is a synchronous call on the client. Any exception it raises propagates to
                // the caller, and the partly built result is discarded.
                PRIVATE_::SELDERO_v2017_04.ReadSensorsResponse response = this.laserOpClient_2017_04_.ReadSensors(request);
                // Value-type readings arrive with a matching ...Specified flag, following the
                // XmlSerializer convention for optional elements. A reading is copied only when
                // its flag is true, so a sensor the device did not report keeps the result's
                // default instead of being overwritten with a serialized zero.
                if (response.Sensors.DetectorTemperatureSpecified) {
                    result.DetectorTemperature = response.Sensors.DetectorTemperature;
                }
                if (response.Sensors.SystemTemperatureSpecified) {
                    result.SystemTemperature = response.Sensors.SystemTemperature;
                }
                if (response.Sensors.ElectricalBoardTemperatureSpecified) {
                    result.ElectricalBoardTemperature = response.Sensors.ElectricalBoardTemperature;
                }
                // The four numbered external pressure channels are copied one at a time, each
                // guarded by its own flag. A device may therefore report any subset of them, for
                // example only channels 1 and 3.
                if (response.Sensors.ExternalPressure1Specified) {
                    result.ExternalPressure1 = response.Sensors.ExternalPressure1;
                }
                if (response.Sensors.ExternalPressure2Specified) {
                    result.ExternalPressure2 = response.Sensors.ExternalPressure2;
                }
                if (response.Sensors.ExternalPressure3Specified) {
                    result.ExternalPressure3 = response.Sensors.ExternalPressure3;
                }
                if (response.Sensors.ExternalPressure4Specified) {
                    result.ExternalPressure4 = response.Sensors.ExternalPressure4;
                }
                // The four external temperature channels follow the same pattern as the pressures:
                // each is guarded independently.
                if (response.Sensors.ExternalTemperature1Specified) {
                    result.ExternalTemperature1 = response.Sensors.ExternalTemperature1;
                }
                if (response.Sensors.ExternalTemperature2Specified) {
                    result.ExternalTemperature2 = response.Sensors.ExternalTemperature2;
                }
                if (response.Sensors.ExternalTemperature3Specified) {
                    result.ExternalTemperature3 = response.Sensors.ExternalTemperature3;
                }
                if (response.Sensors.ExternalTemperature4Specified) {
                    result.ExternalTemperature4 = response.Sensors.ExternalTemperature4;
                }
                if (response.Sensors.SystemHumiditySpecified) {
                    result.SystemHumidity = response.Sensors.SystemHumidity;
                }
                // OpticsTemperature exists in the 2017_04 and 2016_05 schemas only. The 2015_05
                // and 2014 branches never set it.
                if (response.Sensors.OpticsTemperatureSpecified) {
                    result.OpticsTemperature = response.Sensors.OpticsTemperature;
                }
                // Per-tuner readings arrive as arrays rather than flagged scalars. A null or empty
                // array leaves the result's dictionary property unassigned instead of holding an
                // empty dictionary, so callers must be ready for it to be absent. This branch
                // tests with LINQ Any; the older branches test Length > 0, which has the same
                // effect on arrays.
                if (((response.Sensors.LaserTemperature != null) 
                            && System.Linq.Enumerable.Any(response.Sensors.LaserTemperature))) {
                    // A new dictionary is created for each call, so results from separate calls
                    // share no collections.
                    result.LaserTemperatures = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                    foreach (PRIVATE_::SELDERO_v2017_04.SensorDataTypeTemperature laserTemperature in response.Sensors.LaserTemperature) {
                        // Each entry is keyed by its tuner after conversion through
                        // cvtToTunerNumber_. Dictionary.Add throws ArgumentException when two
                        // entries convert to the same key, for example two temperatures both
                        // reported for tuner 1, so the reply must list each tuner at most once.
                        result.LaserTemperatures.Add(cvtToTunerNumber_(laserTemperature.Tuner), laserTemperature.Value);
                    }
                }
                if (((response.Sensors.LaserCurrent != null) 
                            && System.Linq.Enumerable.Any(response.Sensors.LaserCurrent))) {
                    // Laser currents use the same tuner-keyed layout and the same duplicate-key
                    // rule as the laser temperatures.
                    result.LaserCurrents = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                    foreach (PRIVATE_::SELDERO_v2017_04.SensorDataTypeCurrent laserCurrent in response.Sensors.LaserCurrent) {
                        result.LaserCurrents.Add(cvtToTunerNumber_(laserCurrent.Tuner), laserCurrent.Value);
                    }
                }
                if (((response.Sensors.LaserVoltage != null) 
                            && System.Linq.Enumerable.Any(response.Sensors.LaserVoltage))) {
                    // Laser voltages are collected the same way; the element type is the schema's
                    // voltage class, which also exposes Tuner and Value.
                    result.LaserVoltages = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                    foreach (PRIVATE_::SELDERO_v2017_04.SensorDataTypeVoltage laserVoltage in response.Sensors.LaserVoltage) {
                        result.LaserVoltages.Add(cvtToTunerNumber_(laserVoltage.Tuner), laserVoltage.Value);
                    }
                }
                if (((response.Sensors.MirrorTemperature != null) 
                            && System.Linq.Enumerable.Any(response.Sensors.MirrorTemperature))) {
                    result.MirrorTemperatures = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                    // Mirror temperatures use the separately generated SensorDataTypeTemperature1
                    // class, not the laser SensorDataTypeTemperature. That is why this loop cannot
                    // share a loop with the laser temperatures, even though both expose Tuner and
                    // Value.
                    foreach (PRIVATE_::SELDERO_v2017_04.SensorDataTypeTemperature1 mirrorTemperature in response.Sensors.MirrorTemperature) {
                        result.MirrorTemperatures.Add(cvtToTunerNumber_(mirrorTemperature.Tuner), mirrorTemperature.Value);
                    }
                }
                // The service field RangeFinder is stored under the result's RangeFinderDistance
                // property, guarded by its presence flag.
                if (response.Sensors.RangeFinderSpecified) {
                    result.RangeFinderDistance = response.Sensors.RangeFinder;
                }
                // The accelerometer is a nested reference object, so its presence is tested by
                // null rather than by a Specified flag. Once it is present, all six components are
                // copied unconditionally, into a fresh AccelerometerDataType owned by this result.
                if ((response.Sensors.Accelerometer != null)) {
                    result.Accelerometer = new SensorDataType.AccelerometerDataType();
                    result.Accelerometer.AccelerationX = response.Sensors.Accelerometer.AccelerationX;
                    result.Accelerometer.AccelerationY = response.Sensors.Accelerometer.AccelerationY;
                    result.Accelerometer.AccelerationZ = response.Sensors.Accelerometer.AccelerationZ;
                    result.Accelerometer.AngularVelocityX = response.Sensors.Accelerometer.AngularVelocityX;
                    result.Accelerometer.AngularVelocityY = response.Sensors.Accelerometer.AngularVelocityY;
                    result.Accelerometer.AngularVelocityZ = response.Sensors.Accelerometer.AngularVelocityZ;
                }
                if (response.Sensors.ActiveLaserWaveNumberSpecified) {
                    result.ActiveLaserWaveNumber = response.Sensors.ActiveLaserWaveNumber;
                }
                // The active laser is reported as a tuner identifier, so it passes through the
                // same cvtToTunerNumber_ conversion used for the dictionary keys, keeping both in
                // the same numbering.
                if (response.Sensors.ActiveLaserSpecified) {
                    result.ActiveLaser = cvtToTunerNumber_(response.Sensors.ActiveLaser);
                }
                // TEC power statistics are read only in this branch. Under every older client the
                // TECPowerConsumptionStats dictionary stays unassigned.
                if (((response.Sensors.TECPowerConsumptionStats != null) 
                            && System.Linq.Enumerable.Any(response.Sensors.TECPowerConsumptionStats))) {
                    result.TECPowerConsumptionStats = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                    // Each TEC entry carries a tuner and a value, and is keyed through the same
                    // conversion as the other per-tuner maps, with the same duplicate-key rule.
                    foreach (PRIVATE_::SELDERO_v2017_04.TECPowerConsumptionStatsTypeTunerTECCurrent tunertecstat in response.Sensors.TECPowerConsumptionStats) {
                        result.TECPowerConsumptionStats.Add(cvtToTunerNumber_(tunertecstat.Tuner), tunertecstat.Value);
                    }
                }
                // LaserFiringRecentWaveNumber is also read only from the 2017_04 schema. Callers
                // using an older device never see it set.
                if (response.Sensors.LaserFiringRecentWaveNumberSpecified) {
                    result.LaserFiringRecentWaveNumber = response.Sensors.LaserFiringRecentWaveNumber;
                }
            }
            else if ((this.laserOpClient_2016_05_ != null)) {
                // The 2016_05 request is built exactly like the 2017_04 one: null means "all" with
                // an optional stale-data tolerance, otherwise one item per kind.
                PRIVATE_::SELDERO_v2016_05.SensorRequestReadType request = new PRIVATE_::SELDERO_v2016_05.SensorRequestReadType();
                System.Collections.Generic.List<PRIVATE_::SELDERO_v2016_05.SensorRequestReadTypeSensor> requesttmp = new System.Collections.Generic.List<PRIVATE_::SELDERO_v2016_05.SensorRequestReadTypeSensor>();
                if ((sensorsToRead == null)) {
                    PRIVATE_::SELDERO_v2016_05.SensorRequestReadTypeAll[] alltmp = new PRIVATE_::SELDERO_v2016_05.SensorRequestReadTypeAll[1];
                    alltmp[0] = new PRIVATE_::SELDERO_v2016_05.SensorRequestReadTypeAll();
                    if ((timeBetweenUpdates != null)) {
                        alltmp[0].staleDataTolerance = timeBetweenUpdates.durationStr;
                    }
                    request.Items = alltmp;
                }
                else {
                    foreach (Block.SELDERO.Controller.SensorDataKind element in sensorsToRead) {
                        PRIVATE_::SELDERO_v2016_05.SensorRequestReadTypeSensor tmp = new PRIVATE_::SELDERO_v2016_05.SensorRequestReadTypeSensor();
                        // Name-based enum mapping against the 2016_05 enum. A kind added to the
                        // controller enum but missing from this older enum makes Enum.Parse throw
                        // here, even though the newer client would accept it.
                        tmp.Value = ((PRIVATE_::SELDERO_v2016_05.SensorDataKind)(System.Enum.Parse(typeof(PRIVATE_::SELDERO_v2016_05.SensorDataKind), element.ToString())));
                        requesttmp.Add(tmp);
                    }
                    request.Items = requesttmp.ToArray();
                }
                {
                    // The extra braces only scope the response variable. Compared with 2017_04,
                    // this reply has no TEC statistics and no recent firing wave number, so those
                    // result fields stay at their defaults.
                    PRIVATE_::SELDERO_v2016_05.ReadSensorsResponse response = this.laserOpClient_2016_05_.ReadSensors(request);
                    if (response.Sensors.DetectorTemperatureSpecified) {
                        result.DetectorTemperature = response.Sensors.DetectorTemperature;
                    }
                    if (response.Sensors.SystemTemperatureSpecified) {
                        result.SystemTemperature = response.Sensors.SystemTemperature;
                    }
                    if (response.Sensors.ElectricalBoardTemperatureSpecified) {
                        result.ElectricalBoardTemperature = response.Sensors.ElectricalBoardTemperature;
                    }
                    if (response.Sensors.ExternalPressure1Specified) {
                        result.ExternalPressure1 = response.Sensors.ExternalPressure1;
                    }
                    if (response.Sensors.ExternalPressure2Specified) {
                        result.ExternalPressure2 = response.Sensors.ExternalPressure2;
                    }
                    if (response.Sensors.ExternalPressure3Specified) {
                        result.ExternalPressure3 = response.Sensors.ExternalPressure3;
                    }
                    if (response.Sensors.ExternalPressure4Specified) {
                        result.ExternalPressure4 = response.Sensors.ExternalPressure4;
                    }
                    if (response.Sensors.ExternalTemperature1Specified) {
                        result.ExternalTemperature1 = response.Sensors.ExternalTemperature1;
                    }
                    if (response.Sensors.ExternalTemperature2Specified) {
                        result.ExternalTemperature2 = response.Sensors.ExternalTemperature2;
                    }
                    if (response.Sensors.ExternalTemperature3Specified) {
                        result.ExternalTemperature3 = response.Sensors.ExternalTemperature3;
                    }
                    if (response.Sensors.ExternalTemperature4Specified) {
                        result.ExternalTemperature4 = response.Sensors.ExternalTemperature4;
                    }
                    if (response.Sensors.SystemHumiditySpecified) {
                        result.SystemHumidity = response.Sensors.SystemHumidity;
                    }
                    if (response.Sensors.OpticsTemperatureSpecified) {
                        result.OpticsTemperature = response.Sensors.OpticsTemperature;
                    }
                    // Length > 0 is used instead of Any; for an array the two checks give the same
                    // result.
                    if (((response.Sensors.LaserTemperature != null) 
                                && (response.Sensors.LaserTemperature.Length > 0))) {
                        result.LaserTemperatures = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::SELDERO_v2016_05.SensorDataTypeTemperature laserTemperature in response.Sensors.LaserTemperature) {
                            result.LaserTemperatures.Add(cvtToTunerNumber_(laserTemperature.Tuner), laserTemperature.Value);
                        }
                    }
                    if (((response.Sensors.LaserCurrent != null) 
                                && (response.Sensors.LaserCurrent.Length > 0))) {
                        result.LaserCurrents = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::SELDERO_v2016_05.SensorDataTypeCurrent laserCurrent in response.Sensors.LaserCurrent) {
                            result.LaserCurrents.Add(cvtToTunerNumber_(laserCurrent.Tuner), laserCurrent.Value);
                        }
                    }
                    if (((response.Sensors.LaserVoltage != null) 
                                && (response.Sensors.LaserVoltage.Length > 0))) {
                        result.LaserVoltages = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::SELDERO_v2016_05.SensorDataTypeVoltage laserVoltage in response.Sensors.LaserVoltage) {
                            result.LaserVoltages.Add(cvtToTunerNumber_(laserVoltage.Tuner), laserVoltage.Value);
                        }
                    }
                    if (((response.Sensors.MirrorTemperature != null) 
                                && (response.Sensors.MirrorTemperature.Length > 0))) {
                        result.MirrorTemperatures = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::SELDERO_v2016_05.SensorDataTypeTemperature1 mirrorTemperature in response.Sensors.MirrorTemperature) {
                            result.MirrorTemperatures.Add(cvtToTunerNumber_(mirrorTemperature.Tuner), mirrorTemperature.Value);
                        }
                    }
                    if (response.Sensors.RangeFinderSpecified) {
                        result.RangeFinderDistance = response.Sensors.RangeFinder;
                    }
                    if ((response.Sensors.Accelerometer != null)) {
                        result.Accelerometer = new SensorDataType.AccelerometerDataType();
                        result.Accelerometer.AccelerationX = response.Sensors.Accelerometer.AccelerationX;
                        result.Accelerometer.AccelerationY = response.Sensors.Accelerometer.AccelerationY;
                        result.Accelerometer.AccelerationZ = response.Sensors.Accelerometer.AccelerationZ;
                        result.Accelerometer.AngularVelocityX = response.Sensors.Accelerometer.AngularVelocityX;
                        result.Accelerometer.AngularVelocityY = response.Sensors.Accelerometer.AngularVelocityY;
                        result.Accelerometer.AngularVelocityZ = response.Sensors.Accelerometer.AngularVelocityZ;
                    }
                    if (response.Sensors.ActiveLaserWaveNumberSpecified) {
                        result.ActiveLaserWaveNumber = response.Sensors.ActiveLaserWaveNumber;
                    }
                    if (response.Sensors.ActiveLaserSpecified) {
                        result.ActiveLaser = cvtToTunerNumber_(response.Sensors.ActiveLaser);
                    }
                }
            }
            else if ((this.laserOpClient_2015_05_ != null)) {
                // The 2015_05 request is built the same way as the two later versions. Its reply
                // lacks OpticsTemperature as well as the 2017-only readings.
                PRIVATE_::SELDERO_v2015_05.SensorRequestReadType request = new PRIVATE_::SELDERO_v2015_05.SensorRequestReadType();
                System.Collections.Generic.List<PRIVATE_::SELDERO_v2015_05.SensorRequestReadTypeSensor> requesttmp = new System.Collections.Generic.List<PRIVATE_::SELDERO_v2015_05.SensorRequestReadTypeSensor>();
                if ((sensorsToRead == null)) {
                    PRIVATE_::SELDERO_v2015_05.SensorRequestReadTypeAll[] alltmp = new PRIVATE_::SELDERO_v2015_05.SensorRequestReadTypeAll[1];
                    alltmp[0] = new PRIVATE_::SELDERO_v2015_05.SensorRequestReadTypeAll();
                    if ((timeBetweenUpdates != null)) {
                        alltmp[0].staleDataTolerance = timeBetweenUpdates.durationStr;
                    }
                    request.Items = alltmp;
                }
                else {
                    foreach (Block.SELDERO.Controller.SensorDataKind element in sensorsToRead) {
                        PRIVATE_::SELDERO_v2015_05.SensorRequestReadTypeSensor tmp = new PRIVATE_::SELDERO_v2015_05.SensorRequestReadTypeSensor();
                        // The name-based mapping targets the 2015_05 enum, with the same
                        // throw-on-unknown-name behavior as the later branches.
                        tmp.Value = ((PRIVATE_::SELDERO_v2015_05.SensorDataKind)(System.Enum.Parse(typeof(PRIVATE_::SELDERO_v2015_05.SensorDataKind), element.ToString())));
                        requesttmp.Add(tmp);
                    }
                    request.Items = requesttmp.ToArray();
                }
                {
                    // This reply is read like the later ones, minus OpticsTemperature, TEC
                    // statistics and the recent firing wave number.
                    PRIVATE_::SELDERO_v2015_05.ReadSensorsResponse response = this.laserOpClient_2015_05_.ReadSensors(request);
                    if (response.Sensors.DetectorTemperatureSpecified) {
                        result.DetectorTemperature = response.Sensors.DetectorTemperature;
                    }
                    if (response.Sensors.SystemTemperatureSpecified) {
                        result.SystemTemperature = response.Sensors.SystemTemperature;
                    }
                    if (response.Sensors.ElectricalBoardTemperatureSpecified) {
                        result.ElectricalBoardTemperature = response.Sensors.ElectricalBoardTemperature;
                    }
                    if (response.Sensors.ExternalPressure1Specified) {
                        result.ExternalPressure1 = response.Sensors.ExternalPressure1;
                    }
                    if (response.Sensors.ExternalPressure2Specified) {
                        result.ExternalPressure2 = response.Sensors.ExternalPressure2;
                    }
                    if (response.Sensors.ExternalPressure3Specified) {
                        result.ExternalPressure3 = response.Sensors.ExternalPressure3;
                    }
                    if (response.Sensors.ExternalPressure4Specified) {
                        result.ExternalPressure4 = response.Sensors.ExternalPressure4;
                    }
                    if (response.Sensors.ExternalTemperature1Specified) {
                        result.ExternalTemperature1 = response.Sensors.ExternalTemperature1;
                    }
                    if (response.Sensors.ExternalTemperature2Specified) {
                        result.ExternalTemperature2 = response.Sensors.ExternalTemperature2;
                    }
                    if (response.Sensors.ExternalTemperature3Specified) {
                        result.ExternalTemperature3 = response.Sensors.ExternalTemperature3;
                    }
                    if (response.Sensors.ExternalTemperature4Specified) {
                        result.ExternalTemperature4 = response.Sensors.ExternalTemperature4;
                    }
                    if (response.Sensors.SystemHumiditySpecified) {
                        result.SystemHumidity = response.Sensors.SystemHumidity;
                    }
                    // The per-tuner maps are handled the same way as in the later branches: an
                    // absent or empty array leaves the dictionary unassigned.
                    if (((response.Sensors.LaserTemperature != null) 
                                && (response.Sensors.LaserTemperature.Length > 0))) {
                        result.LaserTemperatures = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::SELDERO_v2015_05.SensorDataTypeTemperature laserTemperature in response.Sensors.LaserTemperature) {
                            result.LaserTemperatures.Add(cvtToTunerNumber_(laserTemperature.Tuner), laserTemperature.Value);
                        }
                    }
                    if (((response.Sensors.LaserCurrent != null) 
                                && (response.Sensors.LaserCurrent.Length > 0))) {
                        result.LaserCurrents = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::SELDERO_v2015_05.SensorDataTypeCurrent laserCurrent in response.Sensors.LaserCurrent) {
                            result.LaserCurrents.Add(cvtToTunerNumber_(laserCurrent.Tuner), laserCurrent.Value);
                        }
                    }
                    if (((response.Sensors.LaserVoltage != null) 
                                && (response.Sensors.LaserVoltage.Length > 0))) {
                        result.LaserVoltages = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::SELDERO_v2015_05.SensorDataTypeVoltage laserVoltage in response.Sensors.LaserVoltage) {
                            result.LaserVoltages.Add(cvtToTunerNumber_(laserVoltage.Tuner), laserVoltage.Value);
                        }
                    }
                    if (((response.Sensors.MirrorTemperature != null) 
                                && (response.Sensors.MirrorTemperature.Length > 0))) {
                        result.MirrorTemperatures = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::SELDERO_v2015_05.SensorDataTypeTemperature1 mirrorTemperature in response.Sensors.MirrorTemperature) {
                            result.MirrorTemperatures.Add(cvtToTunerNumber_(mirrorTemperature.Tuner), mirrorTemperature.Value);
                        }
                    }
                    if (response.Sensors.RangeFinderSpecified) {
                        result.RangeFinderDistance = response.Sensors.RangeFinder;
                    }
                    if ((response.Sensors.Accelerometer != null)) {
                        result.Accelerometer = new SensorDataType.AccelerometerDataType();
                        result.Accelerometer.AccelerationX = response.Sensors.Accelerometer.AccelerationX;
                        result.Accelerometer.AccelerationY = response.Sensors.Accelerometer.AccelerationY;
                        result.Accelerometer.AccelerationZ = response.Sensors.Accelerometer.AccelerationZ;
                        result.Accelerometer.AngularVelocityX = response.Sensors.Accelerometer.AngularVelocityX;
                        result.Accelerometer.AngularVelocityY = response.Sensors.Accelerometer.AngularVelocityY;
                        result.Accelerometer.AngularVelocityZ = response.Sensors.Accelerometer.AngularVelocityZ;
                    }
                    if (response.Sensors.ActiveLaserWaveNumberSpecified) {
                        result.ActiveLaserWaveNumber = response.Sensors.ActiveLaserWaveNumber;
                    }
                    if (response.Sensors.ActiveLaserSpecified) {
                        result.ActiveLaser = cvtToTunerNumber_(response.Sensors.ActiveLaser);
                    }
                }
            }
            else if ((this.laserOpClient_2014_07_ != null)) {
                // In the 2014_07 schema the request has no per-sensor items. No requesttmp list is
                // built and no enum mapping is done.
                PRIVATE_::SELDERO_v2014_07.SensorRequestReadType request = new PRIVATE_::SELDERO_v2014_07.SensorRequestReadType();
                // Both arms build the same single "all sensors" request, so sensorsToRead has no
                // effect under this client, and timeBetweenUpdates is never sent because no
                // staleDataTolerance is set.
                if ((sensorsToRead == null)) {
                    PRIVATE_::SELDERO_v2014_07.SensorRequestReadTypeAll[] alltmp = new PRIVATE_::SELDERO_v2014_07.SensorRequestReadTypeAll[1];
                    alltmp[0] = new PRIVATE_::SELDERO_v2014_07.SensorRequestReadTypeAll();
                    request.Items = alltmp;
                }
                else {
                    PRIVATE_::SELDERO_v2014_07.SensorRequestReadTypeAll[] alltmp = new PRIVATE_::SELDERO_v2014_07.SensorRequestReadTypeAll[1];
                    alltmp[0] = new PRIVATE_::SELDERO_v2014_07.SensorRequestReadTypeAll();
                    request.Items = alltmp;
                }
                {
                    // The 2014_07 reply reports only four scalar readings: detector, system and
                    // electrical-board temperature, and humidity. The external pressure and
                    // temperature channels, optics temperature and the 2017-only fields all stay
                    // unassigned.
                    PRIVATE_::SELDERO_v2014_07.ReadSensorsResponse response = this.laserOpClient_2014_07_.ReadSensors(request);
                    if (response.Sensors.DetectorTemperatureSpecified) {
                        result.DetectorTemperature = response.Sensors.DetectorTemperature;
                    }
                    if (response.Sensors.SystemTemperatureSpecified) {
                        result.SystemTemperature = response.Sensors.SystemTemperature;
                    }
                    if (response.Sensors.ElectricalBoardTemperatureSpecified) {
                        result.ElectricalBoardTemperature = response.Sensors.ElectricalBoardTemperature;
                    }
                    if (response.Sensors.SystemHumiditySpecified) {
                        result.SystemHumidity = response.Sensors.SystemHumidity;
                    }
                    // The per-tuner dictionaries, range finder, accelerometer and active-laser
                    // fields are read exactly as in the later branches.
                    if (((response.Sensors.LaserTemperature != null) 
                                && (response.Sensors.LaserTemperature.Length > 0))) {
                        result.LaserTemperatures = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::SELDERO_v2014_07.SensorDataTypeTemperature laserTemperature in response.Sensors.LaserTemperature) {
                            result.LaserTemperatures.Add(cvtToTunerNumber_(laserTemperature.Tuner), laserTemperature.Value);
                        }
                    }
                    if (((response.Sensors.LaserCurrent != null) 
                                && (response.Sensors.LaserCurrent.Length > 0))) {
                        result.LaserCurrents = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::SELDERO_v2014_07.SensorDataTypeCurrent laserCurrent in response.Sensors.LaserCurrent) {
                            result.LaserCurrents.Add(cvtToTunerNumber_(laserCurrent.Tuner), laserCurrent.Value);
                        }
                    }
                    if (((response.Sensors.LaserVoltage != null) 
                                && (response.Sensors.LaserVoltage.Length > 0))) {
                        result.LaserVoltages = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::SELDERO_v2014_07.SensorDataTypeVoltage laserVoltage in response.Sensors.LaserVoltage) {
                            result.LaserVoltages.Add(cvtToTunerNumber_(laserVoltage.Tuner), laserVoltage.Value);
                        }
                    }
                    if (((response.Sensors.MirrorTemperature != null) 
                                && (response.Sensors.MirrorTemperature.Length > 0))) {
                        result.MirrorTemperatures = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::SELDERO_v2014_07.SensorDataTypeTemperature1 mirrorTemperature in response.Sensors.MirrorTemperature) {
                            result.MirrorTemperatures.Add(cvtToTunerNumber_(mirrorTemperature.Tuner), mirrorTemperature.Value);
                        }
                    }
                    if (response.Sensors.RangeFinderSpecified) {
                        result.RangeFinderDistance = response.Sensors.RangeFinder;
                    }
                    if ((response.Sensors.Accelerometer != null)) {
                        result.Accelerometer = new SensorDataType.AccelerometerDataType();
                        result.Accelerometer.AccelerationX = response.Sensors.Accelerometer.AccelerationX;
                        result.Accelerometer.AccelerationY = response.Sensors.Accelerometer.AccelerationY;
                        result.Accelerometer.AccelerationZ = response.Sensors.Accelerometer.AccelerationZ;
                        result.Accelerometer.AngularVelocityX = response.Sensors.Accelerometer.AngularVelocityX;
                        result.Accelerometer.AngularVelocityY = response.Sensors.Accelerometer.AngularVelocityY;
                        result.Accelerometer.AngularVelocityZ = response.Sensors.Accelerometer.AngularVelocityZ;
                    }
                    if (response.Sensors.ActiveLaserWaveNumberSpecified) {
                        result.ActiveLaserWaveNumber = response.Sensors.ActiveLaserWaveNumber;
                    }
                    if (response.Sensors.ActiveLaserSpecified) {
                        result.ActiveLaser = cvtToTunerNumber_(response.Sensors.ActiveLaser);
                    }
                }
            }
            else if ((this.laserOpClient_2014_04_ != null)) {
                // The 2014_04 client uses types from the IXROTOR_15_v2014_04 namespace rather than
                // a SELDERO one, but the request and reply have the same shape as 2014_07. Like
                // that branch, it always asks for every sensor.
                PRIVATE_::IXROTOR_15_v2014_04.SensorRequestReadType request = new PRIVATE_::IXROTOR_15_v2014_04.SensorRequestReadType();
                // Both arms are identical here too, so a caller's sensor selection is ignored
                // under this client.
                if ((sensorsToRead == null)) {
                    PRIVATE_::IXROTOR_15_v2014_04.SensorRequestReadTypeAll[] alltmp = new PRIVATE_::IXROTOR_15_v2014_04.SensorRequestReadTypeAll[1];
                    alltmp[0] = new PRIVATE_::IXROTOR_15_v2014_04.SensorRequestReadTypeAll();
                    request.Items = alltmp;
                }
                else {
                    PRIVATE_::IXROTOR_15_v2014_04.SensorRequestReadTypeAll[] alltmp = new PRIVATE_::IXROTOR_15_v2014_04.SensorRequestReadTypeAll[1];
                    alltmp[0] = new PRIVATE_::IXROTOR_15_v2014_04.SensorRequestReadTypeAll();
                    request.Items = alltmp;
                }
                {
                    // The reply is read field for field like 2014_07: four scalar readings, the
                    // per-tuner maps, range finder, accelerometer, active laser wave number and
                    // active laser.
                    PRIVATE_::IXROTOR_15_v2014_04.ReadSensorsResponse response = this.laserOpClient_2014_04_.ReadSensors(request);
                    if (response.Sensors.DetectorTemperatureSpecified) {
                        result.DetectorTemperature = response.Sensors.DetectorTemperature;
                    }
                    if (response.Sensors.SystemTemperatureSpecified) {
                        result.SystemTemperature = response.Sensors.SystemTemperature;
                    }
                    if (response.Sensors.ElectricalBoardTemperatureSpecified) {
                        result.ElectricalBoardTemperature = response.Sensors.ElectricalBoardTemperature;
                    }
                    if (response.Sensors.SystemHumiditySpecified) {
                        result.SystemHumidity = response.Sensors.SystemHumidity;
                    }
                    if (((response.Sensors.LaserTemperature != null) 
                                && (response.Sensors.LaserTemperature.Length > 0))) {
                        result.LaserTemperatures = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::IXROTOR_15_v2014_04.SensorDataTypeTemperature laserTemperature in response.Sensors.LaserTemperature) {
                            result.LaserTemperatures.Add(cvtToTunerNumber_(laserTemperature.Tuner), laserTemperature.Value);
                        }
                    }
                    if (((response.Sensors.LaserCurrent != null) 
                                && (response.Sensors.LaserCurrent.Length > 0))) {
                        result.LaserCurrents = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::IXROTOR_15_v2014_04.SensorDataTypeCurrent laserCurrent in response.Sensors.LaserCurrent) {
                            result.LaserCurrents.Add(cvtToTunerNumber_(laserCurrent.Tuner), laserCurrent.Value);
                        }
                    }
                    if (((response.Sensors.LaserVoltage != null) 
                                && (response.Sensors.LaserVoltage.Length > 0))) {
                        result.LaserVoltages = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::IXROTOR_15_v2014_04.SensorDataTypeVoltage laserVoltage in response.Sensors.LaserVoltage) {
                            result.LaserVoltages.Add(cvtToTunerNumber_(laserVoltage.Tuner), laserVoltage.Value);
                        }
                    }
                    if (((response.Sensors.MirrorTemperature != null) 
                                && (response.Sensors.MirrorTemperature.Length > 0))) {
                        result.MirrorTemperatures = new System.Collections.Generic.Dictionary<Block.SELDERO.Controller.TunerNumberType, double>();
                        foreach (PRIVATE_::IXROTOR_15_v2014_04.SensorDataTypeTemperature1 mirrorTemperature in response.Sensors.MirrorTemperature) {
                            result.MirrorTemperatures.Add(cvtToTunerNumber_(mirrorTemperature.Tuner), mirrorTemperature.Value);
                        }
                    }
                    if (response.Sensors.RangeFinderSpecified) {
                        result.RangeFinderDistance = response.Sensors.RangeFinder;
                    }
                    if ((response.Sensors.Accelerometer != null)) {
                        result.Accelerometer = new SensorDataType.AccelerometerDataType();
                        result.Accelerometer.AccelerationX = response.Sensors.Accelerometer.AccelerationX;
                        result.Accelerometer.AccelerationY = response.Sensors.Accelerometer.AccelerationY;
                        result.Accelerometer.AccelerationZ = response.Sensors.Accelerometer.AccelerationZ;
                        result.Accelerometer.AngularVelocityX = response.Sensors.Accelerometer.AngularVelocityX;
                        result.Accelerometer.AngularVelocityY = response.Sensors.Accelerometer.AngularVelocityY;
                        result.Accelerometer.AngularVelocityZ = response.Sensors.Accelerometer.AngularVelocityZ;
                    }
                    if (response.Sensors.ActiveLaserWaveNumberSpecified) {
                        result.ActiveLaserWaveNumber = response.Sensors.ActiveLaserWaveNumber;
                    }
                    if (response.Sensors.ActiveLaserSpecified) {
                        result.ActiveLaser = cvtToTunerNumber_(response.Sensors.ActiveLaser);
                    }
                }
            }
            else {
                // This is reached only when every client field checked above is null. No request
                // is sent, and the caller gets NotSupportedException rather than an empty result.
                throw new System.NotSupportedException("Not supported with this device");
            }
            // The returned object carries only what the chosen schema defines and the device
            // reported. Every other property, including any unassigned dictionary, keeps its
            // constructed state, so callers should check before reading.
            return result;
        }
    }
}
