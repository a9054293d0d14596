/*
 * Gives the English string for each interface key through ToI18N, which Form1 calls for both the
 * text and the caption of its message boxes, for example "idunvalid" with "error". The tests
 * compare against these strings, so changing a text here changes what they expect.
 */
using System.Collections.Generic;

namespace LDMModbus.i18n
{
    /// <summary>
    /// 界面文本：每个键对应的英文文本。A key not in the table comes back as itself.
    /// </summary>
    public static class Lang
    {
        /// <summary>
        /// The table is built on first use with the default comparer, so keys are case-sensitive
        /// and "Err" and "error" are separate entries. The initializer calls Add, so a repeated key
        /// would throw and the class would fail to initialize. Some keys include punctuation, such
        /// as the full-width mark in "justnum！", and callers must pass them exactly.
        /// </summary>
        static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            { "title", "LDM Modbus" },
            { "open", "Open" },
            { "close", "Close" },
            { "search", "Found" },
            { "serialavalible", "serial port(s)" },
            { "serialnone", "No serial port found" },
            { "serialbaud", "Open, baud " },
            { "serialunvalid", "The serial port cannot be opened" },
            { "connectok", "Connected" },
            { "openfirst", "Open the serial port first" },
            { "error", "Error" },
            { "idunvalid", "Invalid device address (0-246)" },
            { "paraunvalid", "Invalid parameter" },
            { "paraunvalid!", "Invalid parameter!" },
            { "justnum！", "Numbers only!" },
            { "setok", "Set OK" },
            { "seterr", "Set failed" },
            { "nomal", "Normal" },
            { "Err", "Error " },
            { "stateidle", "Laser off" },
            { "laseron", "Laser on" },
            { "lasermeasuring", "Measuring" },
            { "single", "Single" },
            { "RateVariable", "Variable rate" },
            { "disable", "Disabled" },
            { "lowstop", "Low level stops" },
            { "lowmeasure", "Low level measures" },
            { "LDMInfo", "Module information" },
            { "sensorinfo", "Sensor information" },
            { "commRecord", "Communication record" },
            { "firqSelect", "Measuring rate" },
            { "trigerdist", "Switch output distances" },
            { "compara", "communication parameters" },
            { "comselc", "Serial port" },
            { "inputfunc", "Input function" },
            { "newid", "New address" },
            { "DACout", "Analog output" },
            { "comNum", "Port" },
            { "combaud", "Baud" },
            { "curDeviceAddr", "Device address" },
            { "saveinfo", "Save the parameters after writing them" },
            { "DeviceState", "Device state" },
            { "addrInfo", "0 = broadcast" },
            { "send", "Send" },
            { "receive", "Receive" },
            { "baud", "Baud" },
            { "curSoftwareVer", "Software version" },
            { "dist", "Distance" },
            { "sensorSN", "Serial number" },
            { "offset", "Offset" },
            { "comParity", "Parity" },
            { "out1", "Out1" },
            { "out2", "Out2" },
            { "intertemp", "Temperature" },
            { "rangmax", "Maximum" },
            { "rangmin", "Minimum" },
            { "signal", "Signal" },
            { "DACmode", "Mode" },
            { "comCheck", "Search" },
            { "clear", "Clear" },
            { "readstate", "Read state" },
            { "readErr", "Read error" },
            { "ldoff", "Laser off" },
            { "measurestart", "Measure" },
            { "OpenLD", "Laser on" },
            { "read", "Read" },
            { "readAll", "Read all" },
            { "writepara", "Write" },
            { "ParaSave", "Save parameters" },
            { "autoread", "Auto read" },
            { "readDist", "Read distance" },
            { "timeInterval", "Interval" },
            { "readmore", "With signal and temperature" },
            { "distmeasure", "Distance measuring" },
            { "ParaRW", "Parameters" },
            { "upload", "Update" },
            { "standFrame", "Standard frame" },
            { "ExtFrame", "Extended frame" },
            { "writeTofile", "Record to file" },
        };

        /// <summary>
        /// A null key makes TryGetValue throw ArgumentNullException instead of coming back as
        /// itself.
        /// </summary>
        public static string ToI18N(string key)
        {
            string text;
            // For example, "error" gives "Error". "Error", or "justnum!" with an ASCII mark, is
            // not a key and comes back unchanged, so a mistyped key shows on screen as raw key
            // text.
            return texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
