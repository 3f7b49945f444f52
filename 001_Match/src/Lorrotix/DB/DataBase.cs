/*
 * Wraps one SQLite file on disk. The constructor picks a platform-specific path. Open copies the
 * bundled file out of StreamingAssets the first time and then connects. Ready opens the connection
 * and creates the single command that every Execute and BeginTran use, so it must come before
 * them. Finish releases the reader, command and transaction in that order and then closes the
 * connection, which returns the object to its pre-Ready state.
 */
using System.IO;

using UnityEngine;
using Mono.Data.Sqlite;
using System.Data;

namespace Lorrotix.DB
{
    public class DataBase
    {
        /// <summary>
        /// File name without the ".s3db" extension; both the target path and the StreamingAssets
        /// source are built from it.
        /// </summary>
        public string dbName { get; protected set; }
        /// <summary>
        /// Set by Ready when the command exists and cleared by Finish; BeginTran returns false
        /// while this is false.
        /// </summary>
        public bool isReady { get; private set; }
        /// <summary>
        /// Full path of the working copy; it stays null on platforms the constructor's switch does
        /// not list.
        /// </summary>
        private string dbPath { get; set; }
        public SqliteConnection handler { get; private set; }
        /// <summary>
        /// The one command object reused by every Execute; it exists only between Ready and Finish.
        /// </summary>
        public IDbCommand commander { get; private set; }
        /// <summary>
        /// Result of the latest Execute; Finish is the method that closes the reader held here.
        /// </summary>
        public IDataReader reader { get; private set; }
        public IDbTransaction transaction { get; private set; }

        public DataBase(string dbName)
        {
            this.dbName = dbName;
            // Desktop players and the editor keep the file beside the data folder, while iOS and
            // Android use persistentDataPath, the writable per-app folder. For example, dbName
            // "Game" gives "<persistentDataPath>/Game.s3db" on Android.
            switch (Application.platform)
            {
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.WindowsEditor:
                    this.dbPath = string.Format("{0}/{1}.s3db", Application.dataPath, dbName);
                    break;
                case RuntimePlatform.IPhonePlayer:
                case RuntimePlatform.Android:
                    this.dbPath = string.Format("{0}/{1}.s3db", Application.persistentDataPath, dbName);
                    break;
                default:
                    break;
            }
            DataBaseLog.Log("DataBase Create !! : {0}", this.dbPath);
        }

        public bool Open()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.WindowsEditor:
                case RuntimePlatform.IPhonePlayer:
                    {
                        // The bundled file is copied only when no working copy exists, so rows
                        // written in earlier runs are kept.
                        if (!File.Exists(this.dbPath))
                        {
                            string streamingPath = string.Format("{0}/{1}.s3db", Application.streamingAssetsPath, dbName);
                            File.Copy(streamingPath, this.dbPath);
                        }
                    }
                    break;
                case RuntimePlatform.Android:
                    {
                        if (!File.Exists(this.dbPath))
                        {
                            // On Android, StreamingAssets sit inside the APK, so File.Copy cannot
                            // reach them and the file is read through a jar:file URL instead.
                            string url = string.Format("jar:file://{0}!assets/{1}.s3db", Application.dataPath, dbName);
                            WWW w = new WWW(url);
                            int bytesDownloaded = w.bytesDownloaded;

                            while (!w.isDone) ;
                            File.WriteAllBytes(this.dbPath, w.bytes);
                        }
                    }
                    break;
                default:
                    break;
            }


            DataBaseLog.Log("DataBase Open !! : {0}", dbName);
            // A second Open while a connection is held logs a warning and returns false, leaving
            // the existing connection in place.
            if (null != this.handler)
            {
                DataBaseLog.LogWarning("Already open this database. : {0}", dbName);
                return false;
            }

            switch (Application.platform)
            {
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.WindowsEditor:
                case RuntimePlatform.Android:
                    {
                        // iOS uses the "Data Source=" form of the connection string, and the other
                        // listed platforms use "URI=file:".
                        this.handler = new SqliteConnection(string.Format("URI=file:{0}", this.dbPath));
                        break;
                    }
                case RuntimePlatform.IPhonePlayer:
                    {
                        this.handler = new SqliteConnection(string.Format("Data Source={0}", this.dbPath));
                        break;
                    }
                default:
                    break;
            }
            this.handler.Open();

            return (null != this.handler);
        }

        /// <summary>
        /// Closes only the connection; the reader, command and transaction are released by Finish.
        /// </summary>
        public void Close()
        {
            if (null != this.handler)
            {
                this.handler.Close();
                this.handler = null;
            }

            DataBaseLog.Log("DataBase Close !! : {0}", dbName);
        }

        /// <summary>
        /// Ignores the result of Open, so if a connection is already held it is reused and the
        /// command is created on it.
        /// </summary>
        public bool Ready()
        {
            Open();

            DataBaseLog.Log("DataBase Ready !! : {0}", dbName);
            this.commander = this.handler.CreateCommand();
            this.isReady = (null != this.commander);

            return this.isReady;
        }

        /// <summary>
        /// Runs every statement through ExecuteReader and reports success as a non-null reader,
        /// which the manager uses to choose between commit and rollback.
        /// </summary>
        public bool Execute(string command, bool isTran = true)
        {
            DataBaseLog.Log("Execute Query : [ {0} ]", command);
            this.commander.CommandText = command;
            this.reader = this.commander.ExecuteReader();

            return (null != this.reader);
        }

        /// <summary>
        /// Releases resources in dependency order: the reader before the command that produced it,
        /// then the transaction, then the connection. Clearing isReady makes the next Ready create
        /// a fresh command.
        /// </summary>
        public void Finish()
        {
            if (null != this.reader)
            {
                this.reader.Close();
                this.reader = null;
            }

            if (null != this.commander)
            {
                this.commander.Dispose();
                this.commander = null;
            }

            if (null != this.transaction)
            {
                this.transaction.Dispose();
                this.transaction = null;
            }

            this.isReady = false;
            DataBaseLog.Log("DataBase Finish !! : {0}", dbName);

            Close();
        }


        /// <summary>
        /// Requires Ready first. Attaching the transaction to the shared command makes the
        /// following Execute calls run inside it.
        /// </summary>
        public bool BeginTran()
        {
            if (false == this.isReady)
            {
                return false;
            }

            DataBaseLog.Log("DataBase Begin Transaction !! : {0}", dbName);
            this.transaction = this.handler.BeginTransaction();
            this.commander.Transaction = this.transaction;

            return (null != this.transaction);
        }

        /// <summary>
        /// Does nothing without a transaction; the transaction object itself is kept until Finish
        /// disposes it.
        /// </summary>
        public void CommitTran()
        {
            if (null == this.transaction)
            {
                return;
            }

            DataBaseLog.Log("DataBase Commit !! : {0}", dbName);
            this.transaction.Commit();
        }

        public void RollBackTran()
        {
            if (null == this.transaction)
            {
                return;
            }

            DataBaseLog.Log("DataBase Rollback !! : {0}", dbName);
            this.transaction.Rollback();
        }
    }


    /// <summary>
    /// All three methods have empty bodies, so messages routed here produce no output; the manager
    /// calls Debug directly for messages that must appear.
    /// </summary>
    public static class DataBaseLog
    {
        public static void Log(string log, params object[] args)
        {
        }

        public static void LogWarning(string log, params object[] args)
        {
        }

        public static void LogError(string log, params object[] args)
        {
        }
    }
}
