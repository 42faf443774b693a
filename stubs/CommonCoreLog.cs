// Stand-in for the maker's common library (CommonCore.Log): named loggers writing to standard
// error.
using System;

namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore.Log
{
    /// <summary>
    /// Logger used by the library.
    /// </summary>
    public interface ILogger
    {
        void LogError(string message);
    }

    /// <summary>
    /// Gives the logger of a name.
    /// </summary>
    public static class LoggerManager
    {
        public static ILogger Get(string name)
        {
            return new ConsoleErrorLogger(name);
        }

        private class ConsoleErrorLogger : ILogger
        {
            private readonly string _name;

            public ConsoleErrorLogger(string name)
            {
                _name = name;
            }

            public void LogError(string message)
            {
                Console.Error.WriteLine("{0}: {1}", _name, message);
            }
        }
    }
}
