/*
 * Declares logging of text lines, exceptions, and method calls with their arguments.
 */
using System;

namespace Lorvovia.IRLaserCtrl
{
    public interface ILogger
    {
        void LogLine(string s);
        void LogLine(Exception ex);
        void LogMethod(string methodName, params object[] list);
    }
}
