/*
 * Progress report carried as EventArgs: a message, Value out of Max, a speed string and a finished
 * flag.
 */
using System;

namespace ObroNo.Uplauncher.Core.ModLoader
{
    public class Call : EventArgs
    {
        public string Message { get; set; }

        public int Max { get; set; }

        public int Value { get; set; }

        public string Speed { get; set; } = "";

        public bool Finshed { get; set; }

    }
}
