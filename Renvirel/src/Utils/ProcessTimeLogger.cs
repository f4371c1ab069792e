/*
 * Measures elapsed wall-clock time between Start and Stop, and writes named entries into an XML
 * file opened by the constructor. Start and Stop must alternate, or an exception is thrown.
 * StopAndWriteLogEntry records the last interval in seconds under a time_entry element.
 * CloseDocument must run last to close the root element and the file.
 */
using System;
using System.Text;
using System.Xml;

namespace Renvirel.Utils
{
    public class ProcessTimeLogger
    {
        XmlTextWriter xwr;
        DateTime beginTime;
        TimeSpan totalTime;
        bool isRunning;

        public ProcessTimeLogger(string path)
        {
            xwr = new XmlTextWriter(path, Encoding.UTF8);
            xwr.WriteStartDocument();
            xwr.WriteStartElement("root");
        }

        public void Start()
        {
            if (!isRunning) 
            {
                beginTime = DateTime.Now;
                isRunning = true;
            }
            else throw new Exception("ProcessTimeLogger is already running.");
        }

        public void Stop()
        {
            if (isRunning)
            {
                // totalTime holds only the latest interval, because each Stop overwrites it.
                totalTime = DateTime.Now - beginTime;
                isRunning = false;
            }
            else throw new Exception("ProcessTimeLogger isn't running.");
        }

        public void WriteLogEntry(string key, string value)
        {
            xwr.WriteStartElement("time_entry");
            xwr.WriteStartElement("name");
            xwr.WriteValue(key);
            xwr.WriteEndElement();
            xwr.WriteStartElement("value");
            xwr.WriteValue(value);
            xwr.WriteEndElement();
            xwr.WriteEndElement();
        }

        public void StopAndWriteLogEntry(string entryName)
        {
            this.Stop();
            // Seconds are formatted with the current culture, so the decimal separator depends on
            // the locale.
            this.WriteLogEntry(entryName, totalTime.TotalSeconds.ToString());
        }

        public void CloseDocument()
        {
            xwr.WriteEndElement();
            xwr.WriteEndDocument();
            xwr.Close();
        }
    }
}
