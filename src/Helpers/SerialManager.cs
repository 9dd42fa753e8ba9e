/*
 * Wraps one SerialPort that talks to the device. otworz_port reconfigures and opens it, SendData
 * writes raw bytes, and WaitForResponse polls for the reply. Status and error texts are returned
 * through a ref string, with the bool giving success.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;

namespace DalleVia.Helpers
{
    /// <summary>
    /// Obsługa portu szeregowego, przez który program rozmawia z urządzeniem
    /// </summary>
    public class SerialManager
    {
        /// <summary>
        /// A 30 ms gap after the last received byte is taken as the end of a reply.
        /// </summary>
        const int QUIET_TIME_MS = 30; //cisza na linii oznaczająca koniec ramki

        SerialPort _port = new SerialPort();

        public bool otworz_port(ref string error, string port, int baud)
        {
            try
            {
                // The port is closed first so it can be reopened with another name or baud rate.
                // The line format is always 8 data bits, no parity and one stop bit.
                if (_port.IsOpen)
                    _port.Close();
                _port.PortName = port;
                _port.BaudRate = baud;
                _port.DataBits = 8;
                _port.Parity = Parity.None;
                _port.StopBits = StopBits.One;
                _port.Open();
                // error also carries the success message, so the caller can display it either way.
                error = "Otwarto port " + port;
                return true;
            }
            catch (Exception e)
            {
                error = "Nie udało się otworzyć portu " + port + ": " + e.Message;
                return false;
            }
        }

        public bool zamknij_port(ref string error)
        {
            try
            {
                _port.Close();
                error = "Zamknięto port " + _port.PortName;
                return true;
            }
            catch (Exception e)
            {
                error = "Nie udało się zamknąć portu " + _port.PortName + ": " + e.Message;
                return false;
            }
        }

        public bool CzyOtwarty()
        {
            return _port.IsOpen;
        }

        public void ClearBuffers()
        {
            if (_port.IsOpen)
            {
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();
            }
        }

        public void SendData(byte[] data, int count)
        {
            // This writes the first count bytes of data. An exception is thrown if the port is
            // closed.
            _port.Write(data, 0, count);
        }

        /// <summary>
        /// Czeka na odpowiedź urządzenia: kończy, gdy po odebranych bajtach linia ucichnie lub minie czas timeoutMs.
        /// Zwraca liczbę odebranych bajtów (0 - brak odpowiedzi).
        /// </summary>
        public int WaitForResponse(ref byte[] buffer, int length, long timeoutMs)
        {
            int count = 0;
            Stopwatch total = Stopwatch.StartNew();
            Stopwatch quiet = Stopwatch.StartNew();
            // The loop stops on the total timeout or once length bytes have arrived. buffer must
            // hold at least length bytes.
            while (total.ElapsedMilliseconds < timeoutMs && count < length)
            {
                int available = _port.BytesToRead;
                // The quiet check only applies after the first byte, so before that only timeoutMs
                // ends the wait. For example, if 5 of 8 expected bytes arrive, the method returns
                // 5 about 30 ms later. With no data, it polls every 5 ms.
                if (available > 0)
                {
                    count += _port.Read(buffer, count, Math.Min(available, length - count));
                    quiet.Restart();
                }
                else if (count > 0 && quiet.ElapsedMilliseconds >= QUIET_TIME_MS)
                    break;
                else
                    Thread.Sleep(5);
            }
            return count;
        }
    }
}
