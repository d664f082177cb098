/*
 * Drives one CO2-measuring device over a serial link, sending ASCII hex commands through AsciiIo.
 * Every request-and-reply exchange goes through SendCommand, which retries up to three times and
 * treats an error prefix or a leading NUL as failure. The class keeps its own record of whether
 * the device scheduler is running or stopped. Readings need RUN, while configuration reads and
 * calibration need STOP, and SchedulerMode sends a switch only when that record differs, blocking
 * about six seconds after stopping. Configuration values are read lazily and cached in fields
 * where null, zero or negative means unread; Reset restores those markers.
 */
using System;


namespace QuataVan
{
    internal class V2DutIo : Device
    {
        /// <summary>
        /// Replies starting with this text are counted by SendCommand as failures.
        /// </summary>
        private static readonly string NAK = "ERROR@";
        private static readonly string CmdReadSerialNumber = "$34$1410$10\r\n";
        private static readonly string CmdWriteRun = "$30\r\n";
        private static readonly string CmdWriteStop = "$31\r\n";
        private static readonly string CmdWriteUpdate = "$32\r\n";
        private static readonly string CmdWriteReset = "$00\r\n";
        private static readonly string CmdReadSubVol = "$38$FF$FE$02$02$0D\r\n";
        private static readonly string CmdReadCompileDate = "$38$FF$FE$02$02$0C\r\n";
        private static readonly string CmdReadCo2 = "$33$80\r\n";
        private static readonly string CmdReadRh = "$33$81\r\n";
        private static readonly string CmdReadTemp = "$33$82\r\n";
        private static readonly string CmdReadSngptCalPpm = "$38$FF$FE$02$02$11\r\n";
        /// <summary>
        /// The two write commands carry no line ending because the Update methods append the value
        /// and "\r\n".
        /// </summary>
        private static readonly string CmdWriteSngptCalPpm = "$38$FF$FE$04$03$11";
        private static readonly string CmdSngPtCalibrate = "$38$FF$FE$01$9D\r\n";
        private static readonly string CmdReadSpanCalPpm = "$38$FF$FE$02$02$10\r\n";
        private static readonly string CmdWriteSpanCalPpm = "$38$FF$FE$04$03$10";
        private static readonly string CmdSpanCalibrate = "$38$FF$FE$01$9A\r\n";
        private static readonly string CmdStatus = "$38$FF$FE$01$B6\r\n";
        /// <summary>
        /// Addresses passed to Peek to read the CO2 range limits as four-byte floats.
        /// </summary>
        private static readonly string co2MeasurementRangeMin = "$1452";
        private static readonly string co2MeasurementRangeMax = "$144E";

        private enum Scheduler { RUN, STOP, UPDATE, RESET };
        /// <summary>
        /// Local record of the scheduler state; it starts as RUN, and only SchedulerMode changes
        /// it.
        /// </summary>
        private AsciiIo devIo;
        private Scheduler deviceState;

        private string _compileDate;
        private string _serialNumber;
        private ushort _singlePointPpm;
        private ushort _spanGasPpm;
        private string _subVol;
        private double _ppmScaleInputMin;
        private double _ppmScaleInputMax;

        /// <summary>
        /// Sets the feature flags and entry limits that the base class reads for this device.
        /// </summary>
        public V2DutIo(CommPort commPort)
            : base(commPort)
        {
            devIo = new AsciiIo(commPort);
            deviceState = Scheduler.RUN;
            hasCompileDate = true;
            hasSerialNumber = true;
            hasSinglePointCalibration = true;
            hasSpanCalibration = true;
            hasSubVol = true;
            measuresCo2 = true;
            ppmScaleInputMaxLimit = 20000;
            ppmScaleInputMinLimit = 0;
            singlePointPpmMaxLimit = 2000;
            singlePointPpmMinLimit = 0;
            spanGasPpmMaxLimit = 2000;
            spanGasPpmMinLimit = 0;
        }

        /// <summary>
        /// The serial number is read first, and the scheduler is stopped only if that read gave a
        /// non-empty value; both must succeed.
        /// </summary>
        public override bool GetIdentity()
        {
            identity = serialNumber;
            return (!String.IsNullOrEmpty(identity) && SchedulerMode(Scheduler.STOP));
        }

        /// <summary>
        /// Each field of umd is assigned only when its trimmed reply matches realNumberRegEx, so a
        /// bad reply leaves the earlier value. An exception at any step makes the result false, but
        /// fields already set keep their new values.
        /// </summary>
        public override bool ReadMeasurements(ref UnitMeasurementData umd)
        {
            bool retVal = true;
            string response;

            // Scheduler state must be RUN before we do any calibration
            if (!SchedulerMode(Scheduler.RUN)) return false;
       
            try
            {
                SendCommand(CmdReadCo2, out response);
                string trimResponse = response.Trim(trimChars);
                if (realNumberRegEx.IsMatch(trimResponse)) umd.co2 = Convert.ToDouble(trimResponse);            // Co2 in PPM
                SendCommand(CmdReadRh, out response);
                trimResponse = response.Trim(trimChars);
                if (realNumberRegEx.IsMatch(trimResponse)) umd.rh = Convert.ToDouble(trimResponse);            

                SendCommand(CmdReadTemp, out response);
                trimResponse = response.Trim(trimChars);
                if (realNumberRegEx.IsMatch(trimResponse)) umd.temp = Convert.ToDouble(trimResponse);
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Sends the run command directly rather than through SchedulerMode, so deviceState is left
        /// as it was.
        /// </summary>
        public override void CleanUp()
        {
            string response;
            SendCommand(CmdWriteRun, out response);
        }

        /// <summary>
        /// Restores the unread markers the lazy getters test: null strings, zero ppm values and -1
        /// for the scale limits.
        /// </summary>
        public override void Reset()
        {
            _compileDate = null;
            _ppmScaleInputMax = -1.0f; 
            _ppmScaleInputMin = -1.0f; 
            _serialNumber = null; 
            _singlePointPpm = 0; 
            _spanGasPpm = 0; 
            _subVol = null;
        }

        /// <summary>
        /// Stops the scheduler, then passes the read, write, calibrate and status steps to the base
        /// class routine, with the current singlePointCalPpm as the target. Failures are shown in a
        /// message box.
        /// </summary>
        public override void SinglePointCalibration()
        {
            if (!SchedulerMode(Scheduler.STOP))
            {
                System.Windows.Forms.MessageBox.Show("Scheduler didn't stop. Please try again");
                return;
            }

            string errorMessage;
            if (!TelaireDeviceCalibration(ReadSinglePointCalPpm, UpdateSinglePointCalPpm, SendSinglePointCalibrateCommand, ReadStatusByte, singlePointCalPpm, out errorMessage))
            {
                System.Windows.Forms.MessageBox.Show(errorMessage, "Calibration Error",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same sequence as SinglePointCalibration, using the span-gas steps and spanGasCalPpm.
        /// </summary>
        public override void SpanGasCalibration()
        {
            if (!SchedulerMode(Scheduler.STOP))
            {
                System.Windows.Forms.MessageBox.Show("Scheduler didn't stop. Please try again");
                return;
            }

            string errorMessage;
            if (!TelaireDeviceCalibration(ReadSpanGasPpm, UpdateSpanGasPpm, SendSpanGasCalibrateCommand, ReadStatusByte, spanGasCalPpm, out errorMessage))
            {
                System.Windows.Forms.MessageBox.Show(errorMessage, "Calibration Error",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Read without stopping the scheduler. A failed read leaves the cache null, and an
        /// exception stores an empty string; either way, IsNullOrEmpty makes the next get try
        /// again.
        /// </summary>
        public override string serialNumber
        {
            get
            {
                if (String.IsNullOrEmpty(_serialNumber))
                {
                    try
                    { 
                        string response;
                        string serNum;
                        if (SendCommand(CmdReadSerialNumber, out response) && Conversions.AxToString(response, out serNum))
                        {
                            _serialNumber = serNum.Trim(trimChars);
                        }

                    }
                    catch (Exception)
                    {
                        _serialNumber = string.Empty;
                    }
                }
                return _serialNumber;
            }
            protected set { _serialNumber = value; }
        }

        /// <summary>
        /// Needs STOP; if stopping fails, the cached value is returned unchanged. In the decoded
        /// reply, byte 2 is the text length and the text starts at byte 3. A reply too short for
        /// that throws, is cached as empty, and is retried on the next get.
        /// </summary>
        public override string subVol
        {
            get
            {
                if (String.IsNullOrEmpty(_subVol))
                {
                    if (!SchedulerMode(Scheduler.STOP)) return _subVol;
                    try
                    {
                        string response;
                        byte[] binBytes;
                        if (SendCommand(CmdReadSubVol, out response) && Conversions.AxToBin(response, out binBytes))
                        {
                            _subVol = Conversions.ByteArrayToString(binBytes, 3, binBytes[2]).Trim(trimChars);
                        }

                    }
                    catch (Exception)
                    {
                        _subVol = string.Empty;
                    }
                }
                return _subVol;
            }
            protected set { _subVol = value; }
        }

        /// <summary>
        /// Same pattern as subVol, with its own read command.
        /// </summary>
        public override string compileDate
        {
            get
            {
                if (String.IsNullOrEmpty(_compileDate))
                {
                    if (!SchedulerMode(Scheduler.STOP)) return _compileDate;
                    try
                    {
                        string response;
                        byte[] binBytes;
                        if (SendCommand(CmdReadCompileDate, out response) && Conversions.AxToBin(response, out binBytes))
                        {
                            _compileDate = Conversions.ByteArrayToString(binBytes, 3, binBytes[2]).Trim(trimChars);
                        }

                    }
                    catch (Exception)
                    {
                        _compileDate = string.Empty;
                    }
                }
                return _compileDate;
            }
            protected set { _compileDate = value; }
        }

        /// <summary>
        /// Zero means unread, so a device value of 0 is fetched again on every get. The setter
        /// changes only the cached value, which the calibration then uses as its target.
        /// </summary>
        public override ushort singlePointCalPpm
        {
            get
            {
                if (_singlePointPpm == 0)
                {
                    ushort ppm = 0;
                    if (!SchedulerMode(Scheduler.STOP)) return _singlePointPpm;
                    if (ReadSinglePointCalPpm(ref ppm))
                        _singlePointPpm = ppm;
                }
                return _singlePointPpm;
            }
            set { _singlePointPpm = value; }
        }

        /// <summary>
        /// Same caching as singlePointCalPpm, for the span-gas value.
        /// </summary>
        public override ushort spanGasCalPpm
        {
            get
            {
                if (_spanGasPpm == 0)
                {
                    ushort ppm = 0;
                    if (!SchedulerMode(Scheduler.STOP)) return _spanGasPpm;
                    if (ReadSpanGasPpm(ref ppm))
                        _spanGasPpm = ppm;
                }
                return _spanGasPpm;
            }
            set { _spanGasPpm = value; }
        }

        /// <summary>
        /// A negative cache means unread. Peek asks for 4 bytes at the range address, and the reply
        /// is decoded as a little-endian float; this getter does not stop the scheduler.
        /// </summary>
        public override double ppmScaleInputMin 
        {
            get
            {
                string response;
                double value;
               
                if (_ppmScaleInputMin < 0 && Peek(co2MeasurementRangeMin, 4, out response) && Conversions.AxToFloat(response, out value, Conversions.Endian.Little))
                {
                    _ppmScaleInputMin = value;
                }
                return _ppmScaleInputMin;
            }
            set { _ppmScaleInputMin = value; }
        }

        /// <summary>
        /// Same as ppmScaleInputMin, at the maximum address.
        /// </summary>
        public override double ppmScaleInputMax
        {
            get
            {
                string response;
                double value;

                if (_ppmScaleInputMax < 0 && Peek(co2MeasurementRangeMax, 4, out response) && Conversions.AxToFloat(response, out value, Conversions.Endian.Little))
                {
                    _ppmScaleInputMax = value;
                }
                return _ppmScaleInputMax;
            }
            set { _ppmScaleInputMax = value; }
        }

        /// <summary>
        /// STOP is sent only from RUN and RUN only from STOP, so a repeated request returns true
        /// without any traffic. UPDATE and RESET use AsciiWrite, which reads no reply. UPDATE tries
        /// up to three times and sets RUN on success, while RESET sets RUN even if the write fails.
        /// </summary>
        private bool SchedulerMode(Scheduler setScheduler)
        {
            bool retVal = true;
            string RxData;
            int tryCount;

            if (setScheduler == Scheduler.STOP)
            {
                if (deviceState == Scheduler.RUN)
                {
                    retVal = SendCommand(CmdWriteStop, out RxData);    // put DUT in change mode

                    if (retVal)
                    {
                        deviceState = Scheduler.STOP;

                        // The main tab is disabled for the wait and re-enabled only if this call
                        // disabled it, so a caller that had already disabled it keeps it disabled.
                        Boolean tabIsAlreadyDisabled = !Program.mainForm.mainTabEnabled;
                        if (!tabIsAlreadyDisabled) Program.mainForm.MainTabControlEnable(false);    // Disable the Main Tab Control if it isn't disabled

                        // The BUSY status will prevent us from writing new values.  Therefore we must wait 
                        // for BUSY to clear.  However it will clear in ~6 seconds.  Since we don't have a timer it is
                        // best just to have a counter that generates an approximate 6 second delay.
                        Program.mainForm.UpdateStatusBar("Putting device in configuration mode, 6 second wait!");
                        Program.mainForm.UpdateProgressBar(0);
                        // 100 steps of 60 ms, advancing the progress bar from 0 to 99.
                        for (int i = 0; i < 100; i++)
                        {
                            System.Threading.Thread.Sleep(60);
                            Program.mainForm.UpdateProgressBar(i);
                        }
                        if (!tabIsAlreadyDisabled) Program.mainForm.MainTabControlEnable(true);
                    }
                }
            }
            else if (setScheduler == Scheduler.RUN)
            {
                if (deviceState == Scheduler.STOP)
                {
                    retVal = SendCommand(CmdWriteRun, out RxData);    // put DUT in running mode
                    if (retVal)
                    {
                        deviceState = Scheduler.RUN;
                    }
                }
            }
            else if (setScheduler == Scheduler.UPDATE)
            {
                tryCount = 3;
                do
                {
                    retVal = devIo.AsciiWrite(CmdWriteUpdate);
                    if (retVal) break;
                } while (--tryCount > 0);
                if (retVal)
                {
                    deviceState = Scheduler.RUN;
                }
            }
            else if (setScheduler == Scheduler.RESET)
            {
                retVal = devIo.AsciiWrite(CmdWriteReset);
                deviceState = Scheduler.RUN;
            }

            return retVal;
        }

        /// <summary>
        /// Retries up to three times. A reply counts only if the write-and-read succeeded and the
        /// reply does not start with NAK or a NUL character. The last reply is returned in response
        /// even on failure.
        /// </summary>
        private bool SendCommand(string request, out string response)
        {
            bool retVal;
            int tryCount = 3;

            do
            {
                retVal = devIo.AsciiWriteThenReadToNewLine(request, out response);
                retVal = retVal && (!response.StartsWith(NAK) && !response.StartsWith("\0", StringComparison.Ordinal));
                if (retVal) break;

            } while (--tryCount > 0);

            return retVal;
        }

        /// <summary>
        /// Builds "$34" + address + "$" + size as two hex digits; Peek("$1452", 4) sends
        /// "$34$1452$04\r\n".
        /// </summary>
        private bool Peek(string address, int size, out string results)
        {
            string request =  String.Format("$34{0}${1:X2}\r\n", address, size);
            return SendCommand(request, out results);
        }

        /// <summary>
        /// Builds "$35" + address + data, where data is already in '$hh' form.
        /// </summary>
        private bool Poke(string address, string data, out string results)
        {
            string request = String.Format("$35{0}{1}\r\n", address, data);
            return SendCommand(request, out results);
        }

        /// <summary>
        /// Status stays 0xFF unless the decoded reply begins with 0xFF 0xFA 0x01, in which case the
        /// fourth byte becomes the status.
        /// </summary>
        private bool ReadStatusByte(out ushort status)
        {
            bool retVal = false;

            status = 0xFF;
            string response;

            if (retVal = SendCommand(CmdStatus, out response))
            {
                byte[] rxBytes;

                if (retVal = Conversions.AxToBin(response, out rxBytes))
                {
                    if (rxBytes[0] == 0xff && rxBytes[1] == 0xfa && rxBytes[2] == 0x01)
                    {
                        status = rxBytes[3];
                    }
                    else
                    {
                        retVal = false;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// The decoded reply holds a byte count at index 2 and the value from index 3, most
        /// significant first; a count of 2 with 0x01, 0x90 gives 400. A reply too short for that
        /// throws inside the try and gives false.
        /// </summary>
        private bool ReadSinglePointCalPpm(ref ushort ppm)
        {
            bool retVal = false;
            try
            {
                string response;
                if (retVal = SendCommand(CmdReadSngptCalPpm, out response))
                {
                    byte[] rxBytes;

                    if (retVal = Conversions.AxToBin(response, out rxBytes))
                    {
                        ppm = Conversions.ByteArrayToUInt(rxBytes, 3, rxBytes[2], Conversions.Endian.Big);
                    }
                }
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Appends the value as two big-endian '$hh' groups plus the line ending; 400 sends the
        /// write command followed by "$01$90\r\n". The reply is discarded, and only success counts.
        /// </summary>
        private bool UpdateSinglePointCalPpm(ushort ppm)
        {
            bool retVal = false;
            string ax;
            Conversions.UInt16ToAx(ppm, out ax, Conversions.Endian.Big);
            string data = String.Format("{0}{1}\r\n", CmdWriteSngptCalPpm, ax);
            retVal = SendCommand(data, out data);
            return retVal;
        }

        /// <summary>
        /// Success needs both a good reply and decoded bytes starting 0xFF 0xFA 0x00.
        /// </summary>
        private bool SendSinglePointCalibrateCommand()
        {
            bool retVal = false;
            try
            {
                string response;
                if (retVal = SendCommand(CmdSngPtCalibrate, out response))
                {
                    byte[] rxBytes;

                    if (retVal = Conversions.AxToBin(response, out rxBytes))
                    {
                        if (rxBytes[0] == 0xff && rxBytes[1] == 0xfa && rxBytes[2] == 0x00)
                        {
                            retVal = true;
                        }
                        else
                        {
                            retVal = false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same reply layout as ReadSinglePointCalPpm.
        /// </summary>
        private bool ReadSpanGasPpm(ref ushort ppm)
        {
            bool retVal = false;
            try
            {
                string response;
                if (retVal = SendCommand(CmdReadSpanCalPpm, out response))
                {
                    byte[] rxBytes;

                    if (retVal = Conversions.AxToBin(response, out rxBytes))
                    {
                        ppm = Conversions.ByteArrayToUInt(rxBytes, 3, rxBytes[2], Conversions.Endian.Big);
                    }
                }
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Same as UpdateSinglePointCalPpm, with the span-gas write command.
        /// </summary>
        private bool UpdateSpanGasPpm(ushort ppm)
        {
            bool retVal = false;
            string ax;
            Conversions.UInt16ToAx(ppm, out ax, Conversions.Endian.Big);
            string data = String.Format("{0}{1}\r\n", CmdWriteSpanCalPpm, ax);
            retVal = SendCommand(data, out data);
            return retVal;
        }

        /// <summary>
        /// Same success check as SendSinglePointCalibrateCommand.
        /// </summary>
        private bool SendSpanGasCalibrateCommand()
        {
            bool retVal = false;
            try
            {
                string response;
                if (retVal = SendCommand(CmdSpanCalibrate, out response))
                {
                    byte[] rxBytes;

                    if (retVal = Conversions.AxToBin(response, out rxBytes))
                    {
                        if (rxBytes[0] == 0xff && rxBytes[1] == 0xfa && rxBytes[2] == 0x00)
                        {
                            retVal = true;
                        }
                        else
                        {
                            retVal = false;
                        }
                    }
                }
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }
    }
}
