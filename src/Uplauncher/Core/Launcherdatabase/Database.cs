using System;
using System.IO;
using Newtonsoft.Json;

namespace ObroNo.Uplauncher.Core.Launcherdatabase
{
    /// <summary>
    /// The launcher database, saved as JSON in DokumentsFolder. p2Database is never null: it starts
    /// as the saved database, or as the defaults when there is none or it can't be read.
    /// </summary>
    class Database
    {
        private static readonly object Lock = new object();
        private static readonly string DatabaseFile = Constans.DokumentsFolder + "Database.json";

        public static PP2Database p2Database = new();

        static Database()
        {
            LoadDatabase();
        }

        public static void LoadDatabase()
        {
            try
            {
                lock (Lock)
                {
                    p2Database = File.Exists(DatabaseFile)
                        ? JsonConvert.DeserializeObject<PP2Database>(File.ReadAllText(DatabaseFile)) ?? new PP2Database()
                        : new PP2Database();
                }
            }
            catch (Exception ex)
            {
                p2Database = new PP2Database();
                Log.Print("[DB]Failed load Database, using defaults: " + ex.Message);
            }
        }

        public static void SaveDatabase()
        {
            try
            {
                lock (Lock)
                {
                    Directory.CreateDirectory(Constans.DokumentsFolder);
                    File.WriteAllText(DatabaseFile, JsonConvert.SerializeObject(p2Database, Formatting.Indented));
                }
            }
            catch (Exception ex)
            {
                Log.Print("[DB]Failed save Database: " + ex.Message);
            }
        }
    }
}
