/*
 * Binds a logger to a type's short name. Its one method, Error, formats the message and writes it
 * to Trace under the category ERROR.
 */
using System;
using System.Diagnostics;

namespace FilrLog
{
    public interface IFilrLog
    {
        void Error(string format, params object[] args);
    }

    //**************************************************************************
    // FilrLogManager
    //
    // Hands out the logger of a type; each line is written through
    // System.Diagnostics.Trace with the type's name.
    //**************************************************************************
    public static class FilrLogManager
    {
        public static IFilrLog GetLogger(Type t)
        {
            // Each call creates a new logger, and a null type throws when its Name is read.
            return new TraceLog(t.Name);
        }

        private class TraceLog : IFilrLog
        {
            private readonly string m_name;

            public TraceLog(string name)
            {
                m_name = name;
            }

            public void Error(string format, params object[] args)
            {
                string message = format;
                try
                {
                    // With no arguments the format is used literally, so any braces in it are
                    // never parsed.
                    if (args != null && args.Length > 0)
                        message = string.Format(format, args);
                }
                catch (FormatException)
                {
                    // When formatting fails, the raw text is kept instead. For example, Error("x
                    // {1}", 5) writes "x {1} 5" because index 1 has no argument.
                    message = format + " " + string.Join(" ", args);
                }
                Trace.WriteLine(m_name + ": " + message, "ERROR");
            }
        }
    }
}
