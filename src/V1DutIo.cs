/*
 * Drives a CO2 sensor through TsunamiIo, where each request is a byte frame sent with
 * TsunamiWriteThenRead and each reply lands in the shared outBuf; for text and calibration ppm
 * values the code takes byte 2 of the reply as the payload length and the payload from byte 3.
 * Cached properties query the device only while their field is null, empty, zero or negative, and
 * Reset returns the fields to that state so the next get goes to the device again. The ppm scale
 * limits are read from device memory with Peek at addresses picked by the subVol prefix.
 * Calibration hands the read, update, trigger and status methods as delegates to
 * TelaireDeviceCalibration in the base class.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace QuataVan
{
    internal class V1DutIo : Device
    {
        #region class constants

        /// <summary>
        /// Fixed request frames sent as they are; the Update methods append two value bytes to the
        /// update frames before sending.
        /// </summary>
        private static readonly byte[] CmdReadSngptCalPpm = { 0xFF, 0xFE, 0x02, 0x02, 0x11 };
        private static readonly byte[] CmdUpdateSngptCalPpm = { 0xFF, 0xFE, 0x04, 0x03, 0x11 };
        private static readonly byte[] CmdSngptCalibrate = { 0xFF, 0xFE, 0x01, 0x9D };
        private static readonly byte[] CmdReadSpanCalPpm = { 0xFF, 0xFE, 0x02, 0x02, 0x10 };
        private static readonly byte[] CmdUpdateSpanCalPpm = { 0xFF, 0xFE, 0x04, 0x03, 0x10 };
        private static readonly byte[] CmdSpanCalibrate = { 0xFF, 0xFE, 0x01, 0x9A };
        private static readonly byte[] CmdReadElevation = { 0xFF, 0xFE, 0x02, 0x02, 0x0F };
        private static readonly byte[] CmdUpdateElevation = { 0xFF, 0xFE, 0x04, 0x03, 0x0F };
        private static readonly byte[] CmdAbcLogic = { 0xFF, 0xFE, 0x02, 0xB7, 0x00 };
        private static readonly byte[] CmdAbcLogicOn = { 0xFF, 0xFE, 0x02, 0xB7, 0x01 };
        private static readonly byte[] CmdAbcLogicOff = { 0xFF, 0xFE, 0x02, 0xB7, 0x02 };
        private static readonly byte[] CmdReadSerialNumber = { 0xFF, 0xFE, 0x02, 0x02, 0x01 };
        private static readonly byte[] CmdReadCompileSubVol = { 0xFF, 0xFE, 0x02, 0x02, 0x0D };
        private static readonly byte[] CmdReadCompileDate = { 0xFF, 0xFE, 0x02, 0x02, 0x0C };
        private static readonly byte[] CmdReadGasPpm = { 0xFF, 0xFE, 0x02, 0x02, 0x03 };
        private static readonly byte[] CmdReadStatus = { 0xFF, 0xFE, 0x01, 0xB6 };

        //data pump commands
        private static readonly byte[] RamToFlash = { 0xff, 0xfe, 0x01, 0xff };
        private static readonly byte[] Reboot = { 0xff, 0xfe, 0x01, 0x84 };

        /// <summary>
        /// Memory addresses for Peek: the T6613 set is used when subVol starts with A13, the T6615
        /// set when it starts with A15.
        /// </summary>
        private const UInt16 T6613_Volt_Range_Lo = 0x1D4;
        private const UInt16 T6613_Volt_Range_Hi = 0x1D8;
        private const UInt16 T6613_Dac_Bnd_PPM_Lo = 0x1E4;
        private const UInt16 T6613_Dac_Bnd_PPM_Hi = 0x1E8;

        private const UInt16 T6615_Volt_Range_Lo = 0x1C8;
        private const UInt16 T6615_Volt_Range_Hi = 0x1CC;
        private const UInt16 T6615_Dac_Bnd_PPM_Lo = 0x1D8;
        private const UInt16 T6615_Dac_Bnd_PPM_Hi = 0x1DC;

        #endregion

        #region class attributes

        /// <summary>
        /// Every command goes through this one TsunamiIo; its lastError is what Peek posts to the
        /// status bar.
        /// </summary>
        private TsunamiIo devIo;
        private byte[] inBuf;
        /// <summary>
        /// Reply buffer shared by every command, so each exchange overwrites the last reply; a
        /// value must be taken out before the next command is sent.
        /// </summary>
        private byte[] outBuf;
        private string _compileDate;
        /// <summary>
        /// Below zero means not yet read; Reset sets -1 and the ppmScaleInput getters read the
        /// device while the value is negative.
        /// </summary>
        private double _ppmScaleInputMax;
        private double _ppmScaleInputMin;
        private string _serialNumber;
        /// <summary>
        /// Zero means not yet read, so a device value of 0 is requested again on every get.
        /// </summary>
        private UInt16 _singlePointPpm;
        private UInt16 _spanGasPpm;
        private string _subVol;

        #endregion

        /// <summary>
        /// Reads the serial-number reply into identity and succeeds only if the trimmed text is
        /// non-empty; a failed read sets identity to empty. The _serialNumber cache is not filled
        /// here.
        /// </summary>
        public override bool GetIdentity()
        {
            if (devIo.TsunamiWriteThenRead(CmdReadSerialNumber, CmdReadSerialNumber.Length, ref outBuf))
            {
                identity = Conversions.ByteArrayToString(outBuf, 3, outBuf[2]).Trim(trimChars);
            }
            else
            {
                identity = String.Empty;
            }

            return (!String.IsNullOrEmpty(identity));
        }

        /// <summary>
        /// Each field is set to the value its getter treats as not yet read.
        /// </summary>
        public override void Reset()
        {
            _compileDate = null;
            _ppmScaleInputMin = -1;
            _ppmScaleInputMax = -1;
            _serialNumber = null;
            _singlePointPpm = 0;
            _spanGasPpm = 0;
            _subVol = null;
        }

        /// <summary>
        /// The CO2 value is two big-endian bytes at offset 3, so 0x01 0xF4 gives 500. On a failed
        /// exchange umd is left unchanged and false is returned.
        /// </summary>
        public override bool ReadMeasurements(ref UnitMeasurementData umd)
        {
            bool result = true;

            if (result = devIo.TsunamiWriteThenRead(CmdReadGasPpm, CmdReadGasPpm.Length, ref outBuf))
            {
                umd.co2 = Conversions.ByteArrayToUInt(outBuf, 3, 2, Conversions.Endian.Big);
            }

            return result;
        }

        /// <summary>
        /// Reading singlePointCalPpm for the argument queries the device if no value is cached. A
        /// false result is shown in a dialog; nothing is returned to the caller.
        /// </summary>
        public override void SinglePointCalibration()
        {
            String errorMsg;
            if (!TelaireDeviceCalibration(new ReadCalPpm(ReadSinglePointCalPpm)
                                                , new UpdateCalPpm(UpdateSinglePointCalPpm)
                                                , new SendCalCommand(SendSinglePointCalibrateCommand)
                                                , new ReadStatus(ReadStatusByte)
                                                , singlePointCalPpm
                                                , out errorMsg))
            {
                MessageBox.Show(errorMsg, "Calibration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as SinglePointCalibration, with the span-gas read, update and trigger methods
        /// and spanGasCalPpm.
        /// </summary>
        public override void SpanGasCalibration()
        {
            String errorMsg;
            if (!TelaireDeviceCalibration(new ReadCalPpm(ReadSpanGasPpm)
                                                , new UpdateCalPpm(UpdateSpanGasPpm)
                                                , new SendCalCommand(SendSpanGasCalibrateCommand)
                                                , new ReadStatus(ReadStatusByte)
                                                , spanGasCalPpm
                                                , out errorMsg))
            {
                MessageBox.Show(errorMsg, "Calibration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public V1DutIo(CommPort commPort)
            : base(commPort)
        {
            devIo = new TsunamiIo(commPort);
            outBuf = new byte[CommPort.MAXBUFFERSIZE];
            inBuf = new byte[CommPort.MAXBUFFERSIZE];

            // Capability flags and input limits for the base class: calibration ppm from 0 to
            // 2000, scale input from 0 to 20000.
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

        #region new overridden attributes

        /// <summary>
        /// A failed read leaves the field as it was, null after Reset, so that is returned and the
        /// device is asked again on the next get.
        /// </summary>
        public override string serialNumber
        {
            get
            {
                if (String.IsNullOrEmpty(_serialNumber))
                {
                    if (devIo.TsunamiWriteThenRead(CmdReadSerialNumber, CmdReadSerialNumber.Length, ref outBuf))
                    {
                        _serialNumber = Conversions.ByteArrayToString(outBuf, 3, outBuf[2]).Trim(trimChars);
                    }
                }
                return _serialNumber;
            }
            protected set { _serialNumber = value; }
        }

        /// <summary>
        /// Cached like serialNumber; the ppmScaleInput getters use this text to choose their
        /// addresses.
        /// </summary>
        public override string subVol
        {
            get
            {
                if (String.IsNullOrEmpty(_subVol))
                {
                    if (devIo.TsunamiWriteThenRead(CmdReadCompileSubVol, CmdReadCompileSubVol.Length, ref outBuf))
                    {
                        _subVol = Conversions.ByteArrayToString(outBuf, 3, outBuf[2]).Trim(trimChars);
                    }
                }
                return _subVol;
            }
            protected set { _subVol = value; }
        }

        public override string compileDate
        {
            get
            {
                if (String.IsNullOrEmpty(_compileDate))
                {
                    if (devIo.TsunamiWriteThenRead(CmdReadCompileDate, CmdReadCompileDate.Length, ref outBuf))
                    {
                        _compileDate = Conversions.ByteArrayToString(outBuf, 3, outBuf[2]).Trim(trimChars);
                    }
                }
                return _compileDate;
            }
            protected set { _compileDate = value; }
        }

        /// <summary>
        /// A failed read leaves _singlePointPpm at 0, so 0 is returned and the next get retries.
        /// </summary>
        public override UInt16 singlePointCalPpm
        {
            get
            {
                if (_singlePointPpm == 0)
                {
                    ReadSinglePointCalPpm(ref _singlePointPpm);
                }
                return _singlePointPpm;
            }
            set { _singlePointPpm = value; }
        }

        public override UInt16 spanGasCalPpm
        {
            get
            {
                if (_spanGasPpm == 0)
                {
                    ReadSpanGasPpm(ref _spanGasPpm);
                }
                return _spanGasPpm;
            }
            set { _spanGasPpm = value; }
        }

        public override double ppmScaleInputMin
        {
            get
            {
                // The prefix test ignores case, so "a13" also matches. If subVol is empty, has
                // neither prefix, or the Peek fails, the field stays below zero and that negative
                // value is returned.
                if (_ppmScaleInputMin < 0)
                {
                    String test = subVol;
                    if (!String.IsNullOrEmpty(test))
                    {
                        if (test.StartsWith("A13", true, null))
                        {
                            if (Peek(T6613_Dac_Bnd_PPM_Lo, 4, ref outBuf, Conversions.Endian.Big))
                            {
                                // Peek asks for 4 bytes, read as a big-endian float from reply
                                // byte 3.
                                _ppmScaleInputMin = Conversions.ByteArrayToFloat(outBuf, 3, 4, Conversions.Endian.Big);
                            }
                        }
                        else if (test.StartsWith("A15", true, null))
                        {
                            if (Peek(T6615_Dac_Bnd_PPM_Lo, 4, ref outBuf, Conversions.Endian.Big))
                            {
                                _ppmScaleInputMin = Conversions.ByteArrayToFloat(outBuf, 3, 4, Conversions.Endian.Big);
                            }
                        }
                    }
                }
                return _ppmScaleInputMin;
            }
            set { _ppmScaleInputMin = value; }
        }

        public override double ppmScaleInputMax
        {
            get
            {
                // Same lookup as ppmScaleInputMin, using the Hi addresses.
                if (_ppmScaleInputMax < 0)
                {
                    String test = subVol;
                    if (!String.IsNullOrEmpty(test))
                    {
                        if (test.StartsWith("A13", true, null))
                        {
                            if (Peek(T6613_Dac_Bnd_PPM_Hi, 4, ref outBuf, Conversions.Endian.Big))
                            {
                                _ppmScaleInputMax = Conversions.ByteArrayToFloat(outBuf, 3, 4, Conversions.Endian.Big);
                            }
                        }
                        else if (test.StartsWith("A15", true, null))
                        {
                            if (Peek(T6615_Dac_Bnd_PPM_Hi, 4, ref outBuf, Conversions.Endian.Big))
                            {
                                _ppmScaleInputMax = Conversions.ByteArrayToFloat(outBuf, 3, 4, Conversions.Endian.Big);
                            }
                        }
                    }
                }
                return _ppmScaleInputMax;
            }
            set { _ppmScaleInputMax = value; }
        }
        #endregion

        #region implementation

        /// <summary>
        /// Builds a memory-read frame for address and size and sends it; the reply goes to the
        /// buffer passed in, which every caller here gives as the shared outBuf. A failed exchange
        /// also posts devIo.lastError to the main form's status bar.
        /// </summary>
        private bool Peek(UInt16 address, UInt16 size, ref byte[] outBuf, Conversions.Endian endianness)
        {
            // A 7-byte frame: the count byte 0x04 covers the command byte, the 2 address bytes and
            // the size byte.
            byte[] PeekCommand = new byte[]
                                {
                                    0xFF,
                                    0xFE,
                                    0x04, //number of bytes after cmd & length bytes
                                    0x06, //cmd enum for peek
                                    0x00, //address, set below
                                    0x00, //address, set below
                                    (byte)(size % 0x3f) //cannot be 0 or > 63
                                };
            byte[] tmp = BitConverter.GetBytes(address);
            // The high address byte goes first when Big is asked for or the host is big-endian, so
            // 0x1D4 is sent as 0x01 then 0xD4; only Little on a little-endian host puts the low
            // byte first.
            if ((!BitConverter.IsLittleEndian) || (endianness == Conversions.Endian.Big))
            {
                PeekCommand[4] = tmp[1];
                PeekCommand[5] = tmp[0];
            }
            else
            {
                PeekCommand[4] = tmp[0];
                PeekCommand[5] = tmp[1];
            }

            bool result = devIo.TsunamiWriteThenRead(PeekCommand, PeekCommand.Length, ref outBuf);
            if (!result)
            {
                Program.mainForm.UpdateStatusBar(devIo.lastError);
            }
            return result;
        }

        /// <summary>
        /// The frame is the header, a count byte, the command byte, two address bytes ordered as in
        /// Peek, then data from index 6, for data.Length + 6 bytes in all; with 2 data bytes the
        /// count byte is 5 and the frame 8 bytes. The reply goes to the shared outBuf.
        /// </summary>
        private bool Poke(UInt16 address, byte[] data, ref byte[] results, Conversions.Endian endianness)
        {
            int size = data.Length + 6;
            Byte[] PokeCommand = new byte[size];
            PokeCommand[0] = 0xFF;
            PokeCommand[1] = 0xFE;
            PokeCommand[2] = (byte)((data.Length + 3) & 0x0F);
            PokeCommand[3] = 0x07; //cmd enum for poke

            Byte[] addr = BitConverter.GetBytes(address);

            if ((BitConverter.IsLittleEndian == false) || (endianness == Conversions.Endian.Big))
            {
                PokeCommand[4] = addr[1];
                PokeCommand[5] = addr[0];
            }
            else
            {
                PokeCommand[4] = addr[0];
                PokeCommand[5] = addr[1];
            }

            for (int ii = 0, jj = 6; ii < data.Length; ii++, jj++)
            {
                PokeCommand[jj] = data[ii];
            }

            return devIo.TsunamiWriteThenRead(PokeCommand, size, ref outBuf);
        }

        /// <summary>
        /// status starts at 0xFF, so a failed exchange returns false with 0xFF; on success it is
        /// the single byte at reply offset 3.
        /// </summary>
        private bool ReadStatusByte(out UInt16 status)
        {
            bool result = false;
            status = 0xFF;

            if (result = devIo.TsunamiWriteThenRead(CmdReadStatus, CmdReadStatus.Length, ref outBuf))
            {
                status = Conversions.ByteArrayToUInt(outBuf, 3, 1, Conversions.Endian.Big);
            }

            return result;
        }

        /// <summary>
        /// On failure ppm is left unchanged.
        /// </summary>
        private bool ReadSinglePointCalPpm(ref UInt16 ppm)
        {
            bool result = false;

            // The payload length is taken from reply byte 2.
            if (result = devIo.TsunamiWriteThenRead(CmdReadSngptCalPpm, CmdReadSngptCalPpm.Length, ref outBuf))
            {
                ppm = Conversions.ByteArrayToUInt(outBuf, 3, outBuf[2], Conversions.Endian.Big);
            }

            return result;
        }

        /// <summary>
        /// Appends the ppm as two bytes after the command frame; on a little-endian host the
        /// reverse puts the high byte first, so 400 (0x0190) goes out as 0x01 0x90 at the end of a
        /// 7-byte frame.
        /// </summary>
        private bool UpdateSinglePointCalPpm(UInt16 ppm)
        {
            bool result = false;
            byte[] value = BitConverter.GetBytes(ppm);
            Array.Reverse(value);

            byte[] buf = new byte[CmdUpdateSngptCalPpm.Length + 2];
            Array.Copy(CmdUpdateSngptCalPpm, buf, CmdUpdateSngptCalPpm.Length);
            Array.Copy(value, 0, buf, CmdUpdateSngptCalPpm.Length, 2);

            result = devIo.TsunamiWriteThenRead(buf, CmdUpdateSngptCalPpm.Length + 2, ref outBuf);

            return result;
        }

        /// <summary>
        /// Reports only whether the exchange succeeded; the reply in outBuf is not examined.
        /// </summary>
        private bool SendSinglePointCalibrateCommand()
        {
            return devIo.TsunamiWriteThenRead(CmdSngptCalibrate, CmdSngptCalibrate.Length, ref outBuf);
        }

        /// <summary>
        /// Same as ReadSinglePointCalPpm, using the span-gas read frame.
        /// </summary>
        private bool ReadSpanGasPpm(ref UInt16 ppm)
        {
            bool result = false;

            if (result = devIo.TsunamiWriteThenRead(CmdReadSpanCalPpm, CmdReadSpanCalPpm.Length, ref outBuf))
            {
                ppm = Conversions.ByteArrayToUInt(outBuf, 3, outBuf[2], Conversions.Endian.Big);
            }

            return result;
        }

        /// <summary>
        /// Same frame layout as UpdateSinglePointCalPpm, with the span-gas update header.
        /// </summary>
        private bool UpdateSpanGasPpm(UInt16 ppm)
        {
            bool result = false;
            byte[] value = BitConverter.GetBytes(ppm);
            Array.Reverse(value);

            byte[] buf = new byte[CmdUpdateSpanCalPpm.Length + 2];
            Array.Copy(CmdUpdateSpanCalPpm, buf, CmdUpdateSpanCalPpm.Length);
            Array.Copy(value, 0, buf, CmdUpdateSpanCalPpm.Length, 2);

            result = devIo.TsunamiWriteThenRead(buf, CmdUpdateSpanCalPpm.Length + 2, ref outBuf);

            return result;
        }

        /// <summary>
        /// Reports only whether the exchange succeeded.
        /// </summary>
        private bool SendSpanGasCalibrateCommand()
        {
            return devIo.TsunamiWriteThenRead(CmdSpanCalibrate, CmdSpanCalibrate.Length, ref outBuf);
        }
        #endregion
    }
}
