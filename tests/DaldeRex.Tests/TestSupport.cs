using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DaldeRex;
using Npgsql;
using Xunit;

// The program keeps its state in statics, its files in the working folder, and its forms on one
// message queue: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DaldeRex.Tests
{
    /// <summary>
    /// Runs each test in a fresh working folder, where the program keeps its settings, log and
    /// licence files, with the default log level.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "dalderex-" + Guid.NewGuid().ToString("N"));
        private readonly string previous = Environment.CurrentDirectory;

        protected ProgramTest()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
            MainForm.logLevelSetting = ResourceValues.LogLevel;
        }

        protected string Log => File.Exists(ResourceValues.logFilePath) ? File.ReadAllText(ResourceValues.logFilePath) : "";

        public virtual void Dispose()
        {
            Environment.CurrentDirectory = previous;
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        /// <summary>Calls a private event handler of a form, as its control would.</summary>
        protected static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        protected static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        protected static bool Pump(Func<bool> until, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!until())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }

    /// <summary>
    /// Answers every message box that opens on this thread, keeping its text, and closes every
    /// other modal form after handing it to onForm.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public readonly List<string> Forms = new List<string>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        public Dialogs(DialogResult answer = DialogResult.OK, Action<Form> onForm = null)
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        Texts.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.DialogResult = answer;
                    }
                    else
                    {
                        Forms.Add(form.GetType().Name);
                        onForm?.Invoke(form);
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>
    /// The PostgreSQL server of the tests: 127.0.0.1 at the port in DALDEREX_PGPORT, user postgres
    /// without password, SSL on. Two databases stand for the source and the destination.
    /// </summary>
    public static class Pg
    {
        public const string Source = "dalderex_src", Destination = "dalderex_dst";
        public static readonly string Port = Environment.GetEnvironmentVariable("DALDEREX_PGPORT") ?? "5432";

        static Pg()
        {
            foreach (string db in new[] { Source, Destination })
                if (Scalar("postgres", "select count(*) from pg_database where datname = '" + db + "'").ToString() == "0")
                    Exec("postgres", "create database " + db);
        }

        public static string ConnectionString(string db) => "Host=127.0.0.1;Port=" + Port + ";Username=postgres;Database=" + db;

        public static void Exec(string db, string sql)
        {
            using (var conn = new NpgsqlConnection(ConnectionString(db)))
            {
                conn.Open();
                using (var cmd = new NpgsqlCommand(sql, conn)) cmd.ExecuteNonQuery();
            }
        }

        public static object Scalar(string db, string sql)
        {
            using (var conn = new NpgsqlConnection(ConnectionString(db)))
            {
                conn.Open();
                using (var cmd = new NpgsqlCommand(sql, conn)) return cmd.ExecuteScalar();
            }
        }

        /// <summary>Points the database settings at the test server and the given tables.</summary>
        public static void Fill(databasesConfig config, string sourceTable, string destinationTable, string timeout = "30")
        {
            config.NHost.Text = config.CHost.Text = "127.0.0.1";
            config.NPort.Text = config.CPort.Text = Port;
            config.NUser.Text = config.CUser.Text = "postgres";
            config.NPassword.Text = config.CPassword.Text = "";
            config.NDatabaseName.Text = Source;
            config.CDatabaseName.Text = Destination;
            config.NSchemaName.Text = config.CSchemaName.Text = "public";
            config.NTableName.Text = sourceTable;
            config.CTableName.Text = destinationTable;
            config.CTimeOut.Text = timeout;
        }
    }
}
