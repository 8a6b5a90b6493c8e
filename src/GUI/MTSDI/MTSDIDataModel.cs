/*
 * Holds the fixed vocabulary of a sensor setup GUI: numeric codes for serial settings, sensor
 * options and units, register addresses with the counts of the blocks they start, and option lists
 * that pair a display label with one of those codes. Static field initialisers run before the
 * static constructor, so every code already holds its declared value when the constructor reads it
 * to build the lists. The constructor runs once, before the first use of the type. It fills every
 * list in ascending code order. Parity, data-bit, stop-bit, soil-type and temperature-unit labels
 * depend on the language setting read at that moment, while all other lists use one fixed label
 * set.
 */
using System.Collections;
using System.Windows.Forms;

using Com.DrasaRen.SensorOneSetSDI12.Properties;
using Com.DrasaRen.SensorOneSetSDI12.Utils;

using Com.DrasaRen.SensorOneSetSDI12.Common;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.MTSDI
{
    /// <summary>
    /// Every member is public and static, and most codes are neither readonly nor const, so any
    /// caller can reassign them. Reassigning a code after type initialisation leaves the values
    /// already stored in list entries unchanged.
    /// </summary>
    public class MTSDIDataModel
    {
        public static readonly ushort MODULEINFO_PRODUCT_SERIES = 800;
        /// <summary>
        /// Unlike its neighbours this is a compile-time const, so code that reads it has the value
        /// 10 embedded when it is compiled and keeps that value until it is rebuilt.
        /// </summary>
        public const ushort MODULEINFO_PRODUCT_NUMBER = 10;
        public static readonly ushort MODULEINFO_VERSION_HARDWARE = 256;
        public static readonly ushort MODULEINFO_VERSION_SOFTWARE = 256;

        /// <summary>
        /// These lists are filled once by the static constructor with DataItem entries. As untyped
        /// ArrayLists they hand back object, so readers must cast each element to DataItem. They
        /// are public and mutable, so an entry added or removed by one caller is seen by every
        /// other user of the type.
        /// </summary>
        public static System.Collections.ArrayList commBaudrate = new System.Collections.ArrayList();
        public static System.Collections.ArrayList commProtocol = new System.Collections.ArrayList();
        public static System.Collections.ArrayList commParity = new System.Collections.ArrayList();
        public static System.Collections.ArrayList commDatabits = new System.Collections.ArrayList();
        public static System.Collections.ArrayList commStopbits = new System.Collections.ArrayList();
        public static System.Collections.ArrayList soilType = new System.Collections.ArrayList();
        public static System.Collections.ArrayList tempUnit = new System.Collections.ArrayList();
        public static System.Collections.ArrayList ecTempCalib = new System.Collections.ArrayList();
        public static System.Collections.ArrayList ecUnit = new System.Collections.ArrayList();
        public static System.Collections.ArrayList sensorType = new System.Collections.ArrayList();
        public static System.Collections.ArrayList tempSensor = new System.Collections.ArrayList();
        public static System.Collections.ArrayList outputType = new System.Collections.ArrayList();
        public static System.Collections.ArrayList epCalibMethod = new System.Collections.ArrayList();
        public static System.Collections.ArrayList ecUpperRange = new System.Collections.ArrayList();
        public static System.Collections.ArrayList aqParam0 = new System.Collections.ArrayList();
        public static System.Collections.ArrayList aqParam1 = new System.Collections.ArrayList();

        /// <summary>
        /// Baud-rate codes are positions 0 to 5, not bit rates; the rate appears only in the
        /// matching label, e.g. code 3 is labelled 9600bps.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
        /// <summary>
        /// Protocol codes for the two Modbus framings offered in commProtocol.
        /// </summary>
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
        /// <summary>
        /// Parity codes 0 to 2 match the order of the three parity labels.
        /// </summary>
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;
        /// <summary>
        /// Data-bit codes are not bit counts: 7 bits is 0 and 8 bits is 1.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;
        /// <summary>
        /// Stop-bit codes are likewise offsets: one stop bit is 0 and two stop bits is 1.
        /// </summary>
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;
        /// <summary>
        /// Soil-type codes used as the values of the soilType entries; values 0 to 3 equal the
        /// CONST_SOILTYPE_* codes further down.
        /// </summary>
        public static int SOILTYPE_MINERAL = 0x00;
        public static int SOILTYPE_SAND = 0x01;
        public static int SOILTYPE_CLAY = 0x02;
        public static int SOILTYPE_ORGANIC = 0x03;
        public static int SOILTYPE_UDF0 = 0x04;

        /// <summary>
        /// Sensor-type codes 0 to 2 follow the order of the three sensorType entries.
        /// </summary>
        public static int CONST_SENSORTYPE_MS = 0;
        public static int CONST_SENSORTYPE_MS_T = 1;
        public static int CONST_SENSORTYPE_MS_T_EC = 2;
        /// <summary>
        /// Temperature-sensor codes 0 to 3 match the order of the four tempSensor entries.
        /// </summary>
        public static int CONST_TEMPSENSOR_NTC = 0;
        public static int CONST_TEMPSENSOR_DS18B20 = 1;
        public static int CONST_TEMPSENSOR_DS18B20_NTC_BKUP = 2;
        public static int CONST_TEMPSENSOR_DS18B20_NTC_BOTH = 3;
        /// <summary>
        /// Enable is 0 and disable is 1, the reverse of a boolean reading, so compare against these
        /// names rather than treating the value as true or false.
        /// </summary>
        public static int CONST_ECTEMPCALIB_ENABLE = 0;
        public static int CONST_ECTEMPCALIB_DISABLE = 1;
        /// <summary>
        /// Output-type codes 0 to 4 follow the order of the five outputType entries.
        /// </summary>
        public static int CONST_OUTPUTTYPE_U = 0;
        public static int CONST_OUTPUTTYPE_U_RS485 = 1;
        public static int CONST_OUTPUTTYPE_I = 2;
        public static int CONST_OUTPUTTYPE_I_RS485 = 3;
        public static int CONST_OUTPUTTYPE_RS485 = 4;
        /// <summary>
        /// Codes for the two epCalibMethod entries: 0 for the factory method, 1 for the
        /// user-defined one.
        /// </summary>
        public static int CONST_EPSILONCALCMETHOD_DEF = 0;
        public static int CONST_EPSILONCALCMETHOD_UDF = 1;
        /// <summary>
        /// Range codes 0, 1 and 2 select 5000, 10000 and 20000 us/cm according to the ecUpperRange
        /// labels; the code is an index, not the range value.
        /// </summary>
        public static int CONST_ECUPPERRANGE_5000 = 0;
        public static int CONST_ECUPPERRANGE_10000 = 1;
        public static int CONST_ECUPPERRANGE_20000 = 2;
        public static int CONST_SOILTYPE_MINERAL = 0;
        public static int CONST_SOILTYPE_SAND = 1;
        public static int CONST_SOILTYPE_CLAY = 2;
        public static int CONST_SOILTYPE_ORGANIC = 3;

        /// <summary>
        /// Temperature-unit codes: Celsius is 0 and Fahrenheit is 1.
        /// </summary>
        public static int CONST_TEMPUNIT_C = 0;
        public static int CONST_TEMPUNIT_F = 1;
        /// <summary>
        /// Lower bound, default and upper bound for the EC temperature coefficient; the default of
        /// 20 lies inside the 0 to 100 span.
        /// </summary>
        public static int CONST_ECTEMPCOFF_MIN = 0;
        public static int CONST_ECTEMPCOFF_DEFAULT = 20;
        public static int CONST_ECTEMPCOFF_MAX = 100;
        /// <summary>
        /// The salt and TDS coefficients share the span 20 to 100 with a default of 50, so their
        /// minimum is higher than that of the EC coefficient.
        /// </summary>
        public static int CONST_SALTCOFF_MIN = 20;
        public static int CONST_SALTCOFF_DEFAULT = 50;
        public static int CONST_SALTCOFF_MAX = 100;
        public static int CONST_TDSCOFF_MIN = 20;
        public static int CONST_TDSCOFF_DEFAULT = 50;
        public static int CONST_TDSCOFF_MAX = 100;
        /// <summary>
        /// Codes 0 to 2 for the entries offered in both aqParam0 and aqParam1.
        /// </summary>
        public static int CONST_AQPARAMTYPE_TEMP = 0;
        public static int CONST_AQPARAMTYPE_VWC = 1;
        public static int CONST_AQPARAMTYPE_ECCALIBED = 2;

        public static ushort DEBUGENABLE_PASSWORD1 = 0x079d;
        public static ushort DEBUGENABLE_PASSWORD2 = 0x07a1;
        /// <summary>
        /// Two raw-reading windows, 2300 to 2500 and 1300 to 1500. They do not overlap: the lower
        /// end of the first lies 800 above the upper end of the second.
        /// </summary>
        public static ushort FACTORY_AD_AIR_LOW = 2300;
        public static ushort FACTORY_AD_AIR_HIGH = 2500;
        public static ushort FACTORY_AD_WATER_LOW = 1300;
        public static ushort FACTORY_AD_WATER_HIGH = 1500;

        /// <summary>
        /// DAC mode codes 0 to 2.
        /// </summary>
        public static ushort CONST_DACMODE_NORMAL = 0;
        public static ushort CONST_DACMODE_MIN = 1;
        public static ushort CONST_DACMODE_MAX = 2;

        /// <summary>
        /// EC-unit codes used as the values of the ecUnit entries; the salt and TDS unit codes
        /// below reuse 0 to 2 for their own units.
        /// </summary>
        public static int ECUNIT_US_CM = 0x00;
        public static int ECUNIT_DS_M = 0x01;
        public static int ECUNIT_MS_CM = 0x02;
        public static int SALTUNIT_MG_L = 0x00;
        public static int SALTUNIT_PPM = 0x01;
        public static int SALTUNIT_PPT = 0x02;
        public static int TDSUNIT_MG_L = 0x00;
        public static int TDSUNIT_PPM = 0x01;
        public static int TDSUNIT_PPT = 0x02;

        /// <summary>
        /// Six input channels whose measured values sit at consecutive addresses 0x0000 to 0x0005;
        /// channel n is read at address n.
        /// </summary>
        public static ushort CHANNEL_TOTALNUM_SNRINPUT = 0x06;
        public static ushort MBR_MEASVALUE_CHN0 = 0x0000;
        public static ushort MBR_MEASVALUE_CHN1 = 0x0001;
        public static ushort MBR_MEASVALUE_CHN2 = 0x0002;
        public static ushort MBR_MEASVALUE_CHN3 = 0x0003;
        public static ushort MBR_MEASVALUE_CHN4 = 0x0004;
        public static ushort MBR_MEASVALUE_CHN5 = 0x0005;
        /// <summary>
        /// Each *_NUM value here equals the number of consecutive addresses in the block declared
        /// right after it. For example, 5 covers 0x0020 to 0x0024, from soil type through the TDS
        /// coefficient, and the AQ count of 2 covers 0x002a and 0x002b.
        /// </summary>
        public static ushort REG_SNRUSRCFG_NUM = 0x0005;
        public static ushort REG_SNRUSRCFG_SOILTYPE = 0x0020;
        public static ushort REG_SNRUSRCFG_TEMPUNIT = 0x0021;
        public static ushort REG_SNRUSRCFG_ECTEMPCOFF = 0x0022;
        public static ushort REG_SNRUSRCFG_SALTCOFF = 0x0023;
        public static ushort REG_SNRUSRCFG_TDSCOFF = 0x0024;
        public static ushort REG_AQPARAMTYPE_NUM = 0x0002;
        public static ushort REG_SNRUSRCFG_AQ0PARAMTYPE = 0x002a;
        public static ushort REG_SNRUSRCFG_AQ1PARAMTYPE = 0x002b;
        /// <summary>
        /// A one-register block at 0x0060.
        /// </summary>
        public static ushort MBR_UDF_LI_NUM = 0x0001;
        public static ushort MBR_UDF0_LIN = 0x0060;
        /// <summary>
        /// 40 registers from 0x0070 to 0x0097 hold 20 interleaved pairs. Pair k places its ADC
        /// value at 0x0070 + 2k and its VWC value right after it, e.g. k = 19 gives 0x0096 and
        /// 0x0097.
        /// </summary>
        public static ushort MBR_UDF_LIC_NUM = 0x0028;
        public static ushort MBR_UDF0_LIC_ADC0 = 0x0070;
        public static ushort MBR_UDF0_LIC_VWC0 = 0x0071;
        public static ushort MBR_UDF0_LIC_ADC1 = 0x0072;
        public static ushort MBR_UDF0_LIC_VWC1 = 0x0073;
        public static ushort MBR_UDF0_LIC_ADC2 = 0x0074;
        public static ushort MBR_UDF0_LIC_VWC2 = 0x0075;
        public static ushort MBR_UDF0_LIC_ADC3 = 0x0076;
        public static ushort MBR_UDF0_LIC_VWC3 = 0x0077;
        public static ushort MBR_UDF0_LIC_ADC4 = 0x0078;
        public static ushort MBR_UDF0_LIC_VWC4 = 0x0079;
        public static ushort MBR_UDF0_LIC_ADC5 = 0x007a;
        public static ushort MBR_UDF0_LIC_VWC5 = 0x007b;
        public static ushort MBR_UDF0_LIC_ADC6 = 0x007c;
        public static ushort MBR_UDF0_LIC_VWC6 = 0x007d;
        public static ushort MBR_UDF0_LIC_ADC7 = 0x007e;
        public static ushort MBR_UDF0_LIC_VWC7 = 0x007f;
        public static ushort MBR_UDF0_LIC_ADC8 = 0x0080;
        public static ushort MBR_UDF0_LIC_VWC8 = 0x0081;
        public static ushort MBR_UDF0_LIC_ADC9 = 0x0082;
        public static ushort MBR_UDF0_LIC_VWC9 = 0x0083;
        public static ushort MBR_UDF0_LIC_ADC10 = 0x0084;
        public static ushort MBR_UDF0_LIC_VWC10 = 0x0085;
        public static ushort MBR_UDF0_LIC_ADC11 = 0x0086;
        public static ushort MBR_UDF0_LIC_VWC11 = 0x0087;
        public static ushort MBR_UDF0_LIC_ADC12 = 0x0088;
        public static ushort MBR_UDF0_LIC_VWC12 = 0x0089;
        public static ushort MBR_UDF0_LIC_ADC13 = 0x008a;
        public static ushort MBR_UDF0_LIC_VWC13 = 0x008b;
        public static ushort MBR_UDF0_LIC_ADC14 = 0x008c;
        public static ushort MBR_UDF0_LIC_VWC14 = 0x008d;
        public static ushort MBR_UDF0_LIC_ADC15 = 0x008e;
        public static ushort MBR_UDF0_LIC_VWC15 = 0x008f;
        public static ushort MBR_UDF0_LIC_ADC16 = 0x0090;
        public static ushort MBR_UDF0_LIC_VWC16 = 0x0091;
        public static ushort MBR_UDF0_LIC_ADC17 = 0x0092;
        public static ushort MBR_UDF0_LIC_VWC17 = 0x0093;
        public static ushort MBR_UDF0_LIC_ADC18 = 0x0094;
        public static ushort MBR_UDF0_LIC_VWC18 = 0x0095;
        public static ushort MBR_UDF0_LIC_ADC19 = 0x0096;
        public static ushort MBR_UDF0_LIC_VWC19 = 0x0097;
        /// <summary>
        /// Same address as REG_SNRUSRCFG_SOILTYPE, so either name refers to register 0x0020.
        /// </summary>
        public static ushort MBR_SOILTYPE = 0x0020;
        /// <summary>
        /// At 0x0030 this lies outside the five-register block 0x0020 to 0x0024, so reading that
        /// block does not return it.
        /// </summary>
        public static ushort REG_SNRUSRCFG_ECTEMPCALIB = 0x0030;
        /// <summary>
        /// Eight consecutive serial-port registers from 0x0200 to 0x0207, with the address first
        /// and the active-output interval last.
        /// </summary>
        public static ushort MBR_USART_NUM = 0x0008;
        public static ushort MBR_USART_ADDRESS = 0x0200;
        public static ushort MBR_USART_BAUDRATE = 0x0201;
        public static ushort MBR_USART_PROTOCOL = 0x0202;
        public static ushort MBR_USART_PARITY = 0x0203;
        public static ushort MBR_USART_DATABITS = 0x0204;
        public static ushort MBR_USART_STOPBITS = 0x0205;
        public static ushort MBR_USART_RESPONSEDELAY = 0x0206;
        public static ushort MBR_USART_ACTIVEOUTPUTINTERVAL = 0x0207;
        /// <summary>
        /// Four registers from 0x0210 to 0x0213, two for the module name followed by two for the
        /// version.
        /// </summary>
        public static ushort MBR_DEVICE_NAMEVERSION_NUM = 0x0004;
        public static ushort MBR_DEVICE_MODULENAME1 = 0x0210;
        public static ushort MBR_DEVICE_MODULENAME2 = 0x0211;
        public static ushort MBR_DEVICE_VERSION1 = 0x0212;
        public static ushort MBR_DEVICE_VERSION2 = 0x0213;
        public static ushort MBR_ADDTCFG_NUM = 0x0001;
        /// <summary>
        /// A single register far from the other serial settings; the one-register count
        /// MBR_ADDTCFG_NUM just above matches it.
        /// </summary>
        public static ushort MBR_USART_SWITCHADDRESS = 0xef00;
        /// <summary>
        /// Four registers from 0xf000 to 0xf003; the date and time are split across the first three
        /// by the names given here.
        /// </summary>
        public static ushort MBR_D_MODINFO_NUM = 0x0004;
        public static ushort MBR_D_MODINFO_YYYY = 0xf000;
        public static ushort MBR_D_MODINFO_MMDD = 0xf001;
        public static ushort MBR_D_MODINFO_HHMM = 0xf002;
        public static ushort MBR_D_MODINFO_PRODUCTID = 0xf003;
        public static ushort MBR_D_MEASUREMODE = 0xf010;
        public static ushort MBR_D_RESTART = 0xf011;
        public static ushort MBR_D_SYSTEMOFFSET = 0xf012;
        /// <summary>
        /// Two consecutive registers at 0xf005 and 0xf006.
        /// </summary>
        public static ushort MBR_D_DEBUGENABLE_PASSWORD_NUM = 0x0002;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD1 = 0xf005;
        public static ushort MBR_D_DEBUGENABLE_PASSWORD2 = 0xf006;
        /// <summary>
        /// Four registers from 0xf010 to 0xf013, in the same order as the sensor definition names.
        /// </summary>
        public static ushort MBR_SENSORDEF_NUM = 0x0004;
        public static ushort MBR_SENSORDEF_SENSORTYPE = 0xf010;
        public static ushort MBR_SENSORDEF_OUTPUTTYPE = 0xf011;
        public static ushort MBR_SENSORDEF_MSUPPERRANGE = 0xf012;
        public static ushort MBR_SENSORDEF_ECUPPERRANGE = 0xf013;
        /// <summary>
        /// Two-register blocks follow: factory raw readings at 0xf020 and 0xf021, and the air and
        /// water points at 0xf100 and 0xf101.
        /// </summary>
        public static ushort MBR_FACTORYMEAS_NUM = 0x0002;
        public static ushort MBR_FACTORYMEAS_MSFACTORYRAWAD = 0xf020;
        public static ushort MBR_FACTORYMEAS_ECFACTORYRAWAD = 0xf021;
        public static ushort MBR_ENGCALIB_NUM = 0x0002;
        public static ushort MBR_ENGCALIB_AIR = 0xf100;
        public static ushort MBR_ENGCALIB_WATER = 0xf101;
        /// <summary>
        /// Two EC calibration registers at 0xf110 and 0xf111, then a single temperature register at
        /// 0xf120.
        /// </summary>
        public static ushort REG_ECCALIB_ECNUM = 0x0002;
        public static ushort REG_ECCALIB_EC0 = 0xf110;
        public static ushort REG_ECCALIB_EC20000 = 0xf111;
        public static ushort REG_ENGCALIB_TEMPNUM = 0x0001;
        public static ushort REG_ENGCALIB_TEMP = 0xf120;
        /// <summary>
        /// A single register at 0xf260, mirroring the one-register block at 0x0060.
        /// </summary>
        public static ushort MBR_ECUDF_LI_NUM = 0x0001;
        public static ushort MBR_ECUDF0_LIN = 0xf260;
        /// <summary>
        /// 40 registers from 0xf270 to 0xf297, laid out like the block at 0x0070: pair k has its
        /// ADC value at 0xf270 + 2k followed by its EC value. For k = 10 that gives 0xf284, then
        /// 0xf285, which is named MBR_ECUDF0_LIC_MT20A.
        /// </summary>
        public static ushort MBR_ECUDF_LIC_NUM = 0x0028;
        public static ushort MBR_ECUDF0_LIC_ADC0 = 0xf270;
        public static ushort MBR_ECUDF0_LIC_EC0 = 0xf271;
        public static ushort MBR_ECUDF0_LIC_ADC1 = 0xf272;
        public static ushort MBR_ECUDF0_LIC_EC1 = 0xf273;
        public static ushort MBR_ECUDF0_LIC_ADC2 = 0xf274;
        public static ushort MBR_ECUDF0_LIC_EC2 = 0xf275;
        public static ushort MBR_ECUDF0_LIC_ADC3 = 0xf276;
        public static ushort MBR_ECUDF0_LIC_EC3 = 0xf277;
        public static ushort MBR_ECUDF0_LIC_ADC4 = 0xf278;
        public static ushort MBR_ECUDF0_LIC_EC4 = 0xf279;
        public static ushort MBR_ECUDF0_LIC_ADC5 = 0xf27a;
        public static ushort MBR_ECUDF0_LIC_EC5 = 0xf27b;
        public static ushort MBR_ECUDF0_LIC_ADC6 = 0xf27c;
        public static ushort MBR_ECUDF0_LIC_EC6 = 0xf27d;
        public static ushort MBR_ECUDF0_LIC_ADC7 = 0xf27e;
        public static ushort MBR_ECUDF0_LIC_EC7 = 0xf27f;
        public static ushort MBR_ECUDF0_LIC_ADC8 = 0xf280;
        public static ushort MBR_ECUDF0_LIC_EC8 = 0xf281;
        public static ushort MBR_ECUDF0_LIC_ADC9 = 0xf282;
        public static ushort MBR_ECUDF0_LIC_EC9 = 0xf283;
        public static ushort MBR_ECUDF0_LIC_ADC10 = 0xf284;
        public static ushort MBR_ECUDF0_LIC_MT20A = 0xf285;
        public static ushort MBR_ECUDF0_LIC_ADC11 = 0xf286;
        public static ushort MBR_ECUDF0_LIC_EC11 = 0xf287;
        public static ushort MBR_ECUDF0_LIC_ADC12 = 0xf288;
        public static ushort MBR_ECUDF0_LIC_EC12 = 0xf289;
        public static ushort MBR_ECUDF0_LIC_ADC13 = 0xf28a;
        public static ushort MBR_ECUDF0_LIC_EC13 = 0xf28b;
        public static ushort MBR_ECUDF0_LIC_ADC14 = 0xf28c;
        public static ushort MBR_ECUDF0_LIC_EC14 = 0xf28d;
        public static ushort MBR_ECUDF0_LIC_ADC15 = 0xf28e;
        public static ushort MBR_ECUDF0_LIC_EC15 = 0xf28f;
        public static ushort MBR_ECUDF0_LIC_ADC16 = 0xf290;
        public static ushort MBR_ECUDF0_LIC_EC16 = 0xf291;
        public static ushort MBR_ECUDF0_LIC_ADC17 = 0xf292;
        public static ushort MBR_ECUDF0_LIC_EC17 = 0xf293;
        public static ushort MBR_ECUDF0_LIC_ADC18 = 0xf294;
        public static ushort MBR_ECUDF0_LIC_EC18 = 0xf295;
        public static ushort MBR_ECUDF0_LIC_ADC19 = 0xf296;
        public static ushort MBR_ECUDF0_LIC_EC19 = 0xf297;
        /// <summary>
        /// One DAC-mode register at 0xf02f, directly before the eight DAC calibration registers
        /// 0xf030 to 0xf037.
        /// </summary>
        public static ushort MBR_DACMODE_NUM = 0x0001;
        public static ushort MBR_DACMODE = 0xf02f;
        public static ushort MBR_DACCALIBIDX_NUM = 0x0008;
        public static ushort MBR_DACCALIBIDX_VLOT = 0xf030;
        public static ushort MBR_DACCALIBIDX_VHIT = 0xf031;
        public static ushort MBR_DACCALIBIDX_VLOM = 0xf032;
        public static ushort MBR_DACCALIBIDX_VHIM = 0xf033;
        public static ushort MBR_DACCALIBIDX_ILOT = 0xf034;
        public static ushort MBR_DACCALIBIDX_IHIT = 0xf035;
        public static ushort MBR_DACCALIBIDX_ILOM = 0xf036;
        public static ushort MBR_DACCALIBIDX_IHIM = 0xf037;
        /// <summary>
        /// Runs once, before the first access to any member of the type and after every static
        /// field initialiser. Each entry gets its own new DataItem and is appended in ascending
        /// code order. In every list except commDatabits, an entry's position equals its code, e.g.
        /// commBaudrate[3] carries SERCOMM_BAUDRATE_9600, which is 3.
        /// </summary>
        static MTSDIDataModel()
        {
            Com.DrasaRen.SensorOneSetSDI12.Common.DataItem item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "1200bps";
            item.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "2400bps";
            item.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "4800bps";
            item.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "9600bps";
            item.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "19200bps";
            item.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "38400bps";
            item.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(item);

            // Two protocol entries at positions 0 and 1, matching their codes.
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "Modbus-RTU";
            item.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "Modbus-ASCII";
            item.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(item);
            // Read only here. Index 0 selects the first label set and any other value falls to the
            // else branches with English labels. A later change to the setting does not relabel
            // lists already built in this process.
            int LANGUAGE_IDX = Com.DrasaRen.SensorOneSetSDI12.Properties.Settings.Default.LANGUAGE_IDX;
            if (LANGUAGE_IDX == 0)
            {
                // Three parity entries whose positions 0 to 2 equal their codes in both language
                // branches.
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "无校验";
                item.value = SERCOMM_PARITY_NONE;
                commParity.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "偶校验";
                item.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "奇校验";
                item.value = SERCOMM_PARITY_ODD;
                commParity.Add(item);
            }
            else
            {
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "NONE";
                item.value = SERCOMM_PARITY_NONE;
                commParity.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "EVEN";
                item.value = SERCOMM_PARITY_EVEN;
                commParity.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "ODD";
                item.value = SERCOMM_PARITY_ODD;
                commParity.Add(item);
            }
            if (LANGUAGE_IDX == 0)
            {
                // Data bits hold one entry, SERCOMM_DATABITS_8 with code 1, at position 0. A
                // selection index of 0 must therefore be mapped through the entry's value to get
                // 1, not used as the code directly.
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "8位";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "1位";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "2位";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);

                // Four soil-type entries, positions 0 to 3 equal to codes 0 to 3 in both branches.
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "矿物质土(MINERAL)";
                item.value = SOILTYPE_MINERAL;
                soilType.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "沙土(SAND)";
                item.value = SOILTYPE_SAND;
                soilType.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "粘土(CLAY)";
                item.value = SOILTYPE_CLAY;
                soilType.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "有机质土(ORGANIC)";
                item.value = SOILTYPE_ORGANIC;
                soilType.Add(item);

                // Two temperature-unit entries, Celsius at 0 and Fahrenheit at 1.
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "摄氏度(℃)";
                item.value = CONST_TEMPUNIT_C;
                tempUnit.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "华氏度(℉)";
                item.value = CONST_TEMPUNIT_F;
                tempUnit.Add(item);
            }
            else
            {
                // English branch: the same codes in the same order as the first branch, so only
                // the labels differ and code lookups behave identically.
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "8 Bit";
                item.value = SERCOMM_DATABITS_8;
                commDatabits.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "1 Bit";
                item.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "2 Bit";
                item.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(item);

                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "MINERAL";
                item.value = SOILTYPE_MINERAL;
                soilType.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "SAND";
                item.value = SOILTYPE_SAND;
                soilType.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "CLAY";
                item.value = SOILTYPE_CLAY;
                soilType.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "ORGANIC";
                item.value = SOILTYPE_ORGANIC;
                soilType.Add(item);

                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "℃";
                item.value = CONST_TEMPUNIT_C;
                tempUnit.Add(item);
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "℉";
                item.value = CONST_TEMPUNIT_F;
                tempUnit.Add(item);
            }

            // From here on the labels are the same for every language setting.
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "水分";
            item.value = CONST_SENSORTYPE_MS;
            sensorType.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "水分/温度";
            item.value = CONST_SENSORTYPE_MS_T;
            sensorType.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "水分/温度/电导率";
            item.value = CONST_SENSORTYPE_MS_T_EC;
            sensorType.Add(item);

            // Four temperature-sensor entries at positions 0 to 3, equal to their codes.
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "NTC温度-速度快";
            item.value = CONST_TEMPSENSOR_NTC;
            tempSensor.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "[默认]DS18B20温度-精度高";
            item.value = CONST_TEMPSENSOR_DS18B20;
            tempSensor.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "DS18B20/NTC备份";
            item.value = CONST_TEMPSENSOR_DS18B20_NTC_BKUP;
            tempSensor.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "DS18B20/NTC全测";
            item.value = CONST_TEMPSENSOR_DS18B20_NTC_BOTH;
            tempSensor.Add(item);

            // Five output-type entries at positions 0 to 4, equal to their codes.
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "电压";
            item.value = CONST_OUTPUTTYPE_U;
            outputType.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "电压+RS485";
            item.value = CONST_OUTPUTTYPE_U_RS485;
            outputType.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "电流";
            item.value = CONST_OUTPUTTYPE_I;
            outputType.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "电流+RS485";
            item.value = CONST_OUTPUTTYPE_I_RS485;
            outputType.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "RS485";
            item.value = CONST_OUTPUTTYPE_RS485;
            outputType.Add(item);

            // The labels carry the actual range while the values are codes 0 to 2.
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "5000us/cm";
            item.value = CONST_ECUPPERRANGE_5000;
            ecUpperRange.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "10000us/cm";
            item.value = CONST_ECUPPERRANGE_10000;
            ecUpperRange.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "20000us/cm";
            item.value = CONST_ECUPPERRANGE_20000;
            ecUpperRange.Add(item);

            // Enable at position 0 and disable at position 1, matching the inverted codes.
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "开启温补";
            item.value = CONST_ECTEMPCALIB_ENABLE;
            ecTempCalib.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "关闭温补";
            item.value = CONST_ECTEMPCALIB_DISABLE;
            ecTempCalib.Add(item);

            // Three EC-unit entries, positions 0 to 2 equal to ECUNIT_* codes.
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "us/cm";
            item.value = ECUNIT_US_CM;
            ecUnit.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "ds/m";
            item.value = ECUNIT_DS_M;
            ecUnit.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "ms/cm";
            item.value = ECUNIT_MS_CM;
            ecUnit.Add(item);

            // Two method entries with codes 0 and 1.
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "出厂设置";
            item.value = CONST_EPSILONCALCMETHOD_DEF;
            epCalibMethod.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "自定义";
            item.value = CONST_EPSILONCALCMETHOD_UDF;
            epCalibMethod.Add(item);

            // Each new item is appended to both aqParam0 and aqParam1, so the two lists hold the
            // same three entries in the same order, with codes CONST_AQPARAMTYPE_TEMP, _VWC and
            // _ECCALIBED (0 to 2).
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "温度";
            item.value = CONST_AQPARAMTYPE_TEMP;
            aqParam0.Add(item);
            aqParam1.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "水分";
            item.value = CONST_AQPARAMTYPE_VWC;
            aqParam0.Add(item);
            aqParam1.Add(item);
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "电导";
            item.value = CONST_AQPARAMTYPE_ECCALIBED;
            aqParam0.Add(item);
            aqParam1.Add(item);
        }
    }
}
