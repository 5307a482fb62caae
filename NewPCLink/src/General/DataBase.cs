/*
 * Keeps per-user settings and per-language reference values in a SQLite file in the program's base
 * directory. When that file is missing, the constructor builds it from the bundled script in one
 * transaction. After that, every query goes through read or write, and each of these opens and
 * disposes a fresh unpooled connection. read maps only the first row through a delegate, while
 * write reports whether any row changed. The profile setters copy a value into the application
 * settings only after its database write succeeds, so the settings never get ahead of the file.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;

namespace NewPCLink.General
{
    /// <summary>
    /// One language's glucose unit and target range, from the ReferenceValue table.
    /// </summary>
    public struct ReferenceValueStructure
    {
        /// <summary>
        /// Key shared with the Language table; getReferenceValue looks rows up by it.
        /// </summary>
        public int LangNo;
        public string GlucoseUnit;  // mg/dL or mmol/L
        public double TargetLow;    // lower end of the target range
        public double TargetHigh;   // upper end of the target range
    }

    /// <summary>
    /// The program's SQLite database beside the program. The first start creates it from
    /// NewPCLink.sql. Each call opens its own connection; the writes answer false when they fail.
    /// </summary>
    public class DataBase
    {
        /// <summary>
        /// One row of the Language table, as getLangOrder fills it.
        /// </summary>
        public struct Language
        {
            public int LangNo;
            public string LangCode;
            public int LangOrder;
        }

        /// <summary>
        /// Fixed path beside the executable; deleting this file makes the next DataBase rebuild it
        /// from the script.
        /// </summary>
        internal static readonly string DBFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NewPCLink.db");

        public DataBase()
        {
            // The script runs only when the file does not exist; an existing file is used as it
            // is, whatever it holds.
            if (!File.Exists(DBFile))
            {
                string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NewPCLink.sql"));
                // Opening the connection creates the empty file, and the whole script then runs as
                // a single command inside one transaction, so the tables and seed rows are
                // committed together.
                using (SqliteConnection conn = open())
                using (SqliteTransaction tran = conn.BeginTransaction())
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = script;
                    cmd.ExecuteNonQuery();
                    tran.Commit();
                }
            }
        }

        private SqliteConnection open()
        {
            // No pooling, so that each call sees the file as it is now.
            SqliteConnection conn = new SqliteConnection("Data Source=" + DBFile + ";Pooling=False");
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Returns only the first row, mapped by row, or default(T) when there is none: 0 for an
        /// int, null for a string, and a struct with zero or null fields. Exceptions pass to the
        /// caller here, unlike in write.
        /// </summary>
        private T read<T>(string sql, Func<SqliteDataReader, T> row, params SqliteParameter[] parameters)
        {
            using (SqliteConnection conn = open())
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Parameters.AddRange(parameters);
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    // For example, getLangCode with a LangNo that has no row reads nothing and
                    // gives null.
                    return reader.Read() ? row(reader) : default(T);
                }
            }
        }

        private bool write(string sql, params SqliteParameter[] parameters)
        {
            try
            {
                using (SqliteConnection conn = open())
                using (SqliteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Parameters.AddRange(parameters);
                    // An UPDATE that matches no row, such as one for a UserNo that is not stored,
                    // also answers false even though nothing failed.
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
            catch (SqliteException)
            {
                // Only SqliteException is turned into false; other exceptions still reach the
                // caller.
                return false;
            }
        }

        /// <summary>
        /// Reads the UserNo setting at call time, so a changed setting applies to the next write.
        /// </summary>
        private static SqliteParameter userNo()
        {
            return new SqliteParameter("@user", NewPCLink.Properties.Settings.Default.UserNo);
        }

        public int getLangCount()
        {
            // COUNT always yields one row, so the default(T) case cannot occur here.
            return read("SELECT COUNT(*) FROM Language", r => r.GetInt32(0));
        }

        public Language getLangOrder(string code)
        {
            return read("SELECT LangNo, LangCode, LangOrder FROM Language WHERE LangCode = @code",
                r => new Language { LangNo = r.GetInt32(0), LangCode = r.GetString(1), LangOrder = r.GetInt32(2) },
                new SqliteParameter("@code", code));
        }

        /// <summary>The language's code, such as "sl", or null when there is no such language.</summary>
        public string getLangCode(int LangNo)
        {
            return read("SELECT LangCode FROM Language WHERE LangNo = @lang", r => r.GetString(0), new SqliteParameter("@lang", LangNo));
        }

        public bool setLang(int LangNo)
        {
            // Settings.LangNo changes only if the UPDATE touched a row, so a failed save leaves
            // the stored setting as it was.
            if (!write("UPDATE UserProfile SET LangNo = @lang WHERE UserNo = @user", new SqliteParameter("@lang", LangNo), userNo()))
                return false;
            NewPCLink.Properties.Settings.Default.LangNo = LangNo;
            return true;
        }

        public bool setDateTime(string df, string tf)
        {
            if (!write("UPDATE UserProfile SET DateFormat = @df, TimeFormat = @tf WHERE UserNo = @user",
                new SqliteParameter("@df", df), new SqliteParameter("@tf", tf), userNo()))
                return false;
            NewPCLink.Properties.Settings.Default.DateFormat = df;
            NewPCLink.Properties.Settings.Default.TimeFormat = tf;
            return true;
        }

        /// <summary>
        /// Unlike the other setters, this leaves the ActiveQC setting untouched and stores the flag
        /// as 1 or 0; the caller must update the setting itself.
        /// </summary>
        public bool setQC(bool active)
        {
            return write("UPDATE UserProfile SET ActiveQC = @qc WHERE UserNo = @user", new SqliteParameter("@qc", active ? 1 : 0), userNo());
        }

        /// <summary>
        /// With no row for LangNo, the result has LangNo 0, GlucoseUnit null and both limits 0.
        /// </summary>
        public ReferenceValueStructure getReferenceValue(int LangNo)
        {
            return read("SELECT LangNo, GlucoseUnit, TargetLow, TargetHigh FROM ReferenceValue WHERE LangNo = @lang",
                r => new ReferenceValueStructure { LangNo = r.GetInt32(0), GlucoseUnit = r.GetString(1), TargetLow = r.GetDouble(2), TargetHigh = r.GetDouble(3) },
                new SqliteParameter("@lang", LangNo));
        }

        /// <summary>The Slovenian version keeps the user's weight in kg and height in cm.</summary>
        public bool UpdateUserProfile_Slovenija(int UserNo)
        {
            // The enum values are cast to int and boxed, so the integer itself is stored; the user
            // comes from the argument, not from the UserNo setting.
            return write("UPDATE UserProfile SET WeightUnit = @weight, HeightUnit = @height WHERE UserNo = @user",
                new SqliteParameter("@weight", (object)(int)eUnitWeight.kg), new SqliteParameter("@height", (object)(int)eUnitHeight.cm),
                new SqliteParameter("@user", UserNo));
        }
    }
}
