/*
 * Keeps a named registry of DataBase objects and directs Ready, Execute and Finish to one current
 * database. Initialize must run first because it creates the registry and the shared
 * DataBaseWriter. A caller builds SQL on the writer returned by ReadyCommand(key). Execute or
 * ExecuteEx then runs it and passes the key, with the result wrapped in a DataBaseReader, to the
 * single registered callback. In transaction mode a non-null reader commits, and a null reader or
 * an exception rolls back. Execute leaves Ready and Finish to the caller, while ExecuteEx readies
 * the database when needed and always finishes.
 */
using System.Collections.Generic;
using System;

using UnityEngine;

namespace Lorrotix.DB
{
    public class DataBaseManager
    {
        /// <summary>
        /// Creates the instance on first access only; Initialize must still be called before it is
        /// used.
        /// </summary>
        public static DataBaseManager Inst
        {
            get
            {
                if (null == instance)
                {
                    instance = new DataBaseManager();
                }
                return instance;
            }
        }
        private static DataBaseManager instance = null;


        private Dictionary<string, DataBase> dataBases { get; set; }
        /// <summary>
        /// False before Initialize, after Destroy, or when no database has been added.
        /// </summary>
        private bool isValidDBs
        {
            get
            {
                return (null != this.dataBases && 0 < this.dataBases.Count);
            }
        }

        /// <summary>
        /// One writer is shared by every query; ReadyCommand clears it, so only one command can be
        /// under construction at a time.
        /// </summary>
        private DataBaseWriter dbWriter { get; set; }
        /// <summary>
        /// Only one callback is held; RegistReadCallback overwrites it.
        /// </summary>
        private Action<int, DataBaseReader> onReadFunc { get; set; }

        private DataBase currentDB { get; set; }
        private bool isUseDB { get; set; }
        /// <summary>
        /// True from a transactional Ready until the first commit or rollback.
        /// </summary>
        private bool isUseTran { get; set; }

        public DataBaseManager()
        {

        }

        public void Initialize()
        {
            this.dataBases = new Dictionary<string, DataBase>();
            this.dbWriter = new DataBaseWriter();

            this.currentDB = null;
            this.isUseDB = false;
        }

        /// <summary>
        /// Closes connections without calling Finish. The registry is left null, so Initialize must
        /// run again before AddDataBase or Close.
        /// </summary>
        public void Destroy()
        {
            Close();

            this.dataBases.Clear();
            this.dataBases = null;
        }

        /// <summary>
        /// A null or empty name returns null, and a duplicate name returns the existing entry. The
        /// first database added becomes current: after adding "A" and then "B", "A" stays current
        /// until UseDB("B").
        /// </summary>
        public DataBase AddDataBase(string dbName)
        {
            if (string.IsNullOrEmpty(dbName))
            {
                return null;
            }

            if (this.dataBases.ContainsKey(dbName))
            {
                DataBaseLog.LogWarning("Already contain key. Return database by key.");
                return this.dataBases[dbName];
            }

            DataBase db = new DataBase(dbName);
            this.dataBases.Add(dbName, db);

            if (false == this.isUseDB)
            {
                UseDB(dbName);
            }

            return db;
        }

        /// <summary>
        /// Returns null both when the registry is empty and when the name is not found; only the
        /// second case logs.
        /// </summary>
        public DataBase GetDataBase(string dbName)
        {
            if (false == this.isValidDBs)
            {
                return null;
            }

            DataBase db = null;
            if (false == this.dataBases.TryGetValue(dbName, out db))
            {
                DataBaseLog.LogError("NOT found database. (Database's name is {0})", dbName);
            }

            return db;
        }

        public void Close()
        {
            if (false == this.isValidDBs)
            {
                return;
            }

            foreach (var kvp in this.dataBases)
            {
                kvp.Value.Close();
            }
        }

        public void Close(string dbName)
        {
            if (false == this.isValidDBs)
            {
                return;
            }

            if (this.dataBases.ContainsKey(dbName))
            {
                this.dataBases[dbName].Close();
            }
        }

        /// <summary>
        /// An unknown name leaves currentDB null and isUseDB false, so later calls stop at the
        /// "Please set using database" check.
        /// </summary>
        public void UseDB(string dbName)
        {
            this.currentDB = GetDataBase(dbName);
            this.isUseDB = (null != this.currentDB);
        }

        /// <summary>
        /// Clears the writer and stores the key. The caller chains Line calls on the returned
        /// writer, and the parameterless Execute or ExecuteEx then reads both the key and the text
        /// from it.
        /// </summary>
        public DataBaseWriter ReadyCommand(int key)
        {
            this.dbWriter.Reset(key);
            return this.dbWriter;
        }

        /// <summary>
        /// If the current database is already ready, this returns before BeginTran, so a
        /// transaction request made then is not applied. isUseTran is set without checking
        /// BeginTran's result.
        /// </summary>
        public void Ready(bool isTransaction)
        {
            if (false == this.isUseDB)
            {
                Debug.LogError("[Lorrotix::DataBase] Please set using database.");
                Debug.DebugBreak();
                return;
            }

            if (true == this.currentDB.isReady)
            {
                DataBaseLog.LogWarning("Already database ready.");
                return;
            }

            this.currentDB.Ready();

            if (isTransaction)
            {
                this.currentDB.BeginTran();
                this.isUseTran = true;
            }
        }

        /// <summary>
        /// Clearing the flag keeps later statements from being committed again.
        /// </summary>
        public void CommitTran()
        {
            if (false == this.isUseTran)
            {
                DataBaseLog.LogWarning("Not using transaction.");
                return;
            }

            this.currentDB.CommitTran();
            this.isUseTran = false;
        }

        public void RollbackTran()
        {
            if (false == this.isUseTran)
            {
                Debug.LogWarning("[Lorrotix::DataBase] Not using transaction.");
                return;
            }

            this.currentDB.RollBackTran();
            this.isUseTran = false;
        }

        public void Finish()
        {
            if (false == this.isUseDB)
            {
                Debug.LogError("[Lorrotix::DataBase] Please set using database.");
                Debug.DebugBreak();
                return;
            }

            if (false == this.currentDB.isReady)
            {
                Debug.LogWarning("[Lorrotix::DataBase] Not ready database. Please ready.");
                Debug.DebugBreak();
                return;
            }

            this.currentDB.Finish();
        }

        /// <summary>
        /// Runs the text built on the shared writer. The caller must call Ready before this and
        /// Finish after reading the result.
        /// </summary>
        public void Execute()
        {
            Execute(this.dbWriter.execKey, this.dbWriter.ToCommand());
        }

        public void Execute(int key, string command)
        {
            if (false == this.isUseDB)
            {
                DataBaseLog.LogError("Please set using database.");
                Debug.DebugBreak();
                return;
            }

            try
            {
                bool bIsReader = this.currentDB.Execute(command, true);
                // After the first commit or rollback isUseTran is false, so later Execute calls
                // within the same Ready neither commit nor roll back.
                if (this.isUseTran)
                {
                    if (bIsReader)
                    {
                        CommitTran();
                    }
                    else
                    {
                        RollbackTran();
                    }
                }

                DataBaseLog.Log("Execute Complete");

                if (null != this.onReadFunc)
                {
                    // The reader handed over is still open; it must be consumed inside the
                    // callback, because Finish closes it.
                    this.onReadFunc.Invoke(key, new DataBaseReader(Convert.ToBoolean(bIsReader) ? this.currentDB.reader : null));
                }
            }
            catch (Exception e)
            {
                // On an exception the transaction is rolled back and the callback still fires with
                // a null reader, so isOK is false for that key.
                Debug.LogErrorFormat("[Lorrotix::DataBase] {0}", e.ToString());
                if (this.isUseTran)
                {
                    RollbackTran();
                }

                if (null != this.onReadFunc)
                {
                    this.onReadFunc.Invoke(key, new DataBaseReader(null));
                }
            }
        }

        public void ExecuteEx(bool isTransaction = true)
        {
            ExecuteEx(this.dbWriter.execKey, this.dbWriter.ToCommand(), isTransaction);
        }

        /// <summary>
        /// If the database is already ready, isTransaction is not applied. Finish always runs at
        /// the end, so the result is only readable during the callback.
        /// </summary>
        public void ExecuteEx(int key, string command, bool isTransaction)
        {
            if (false == this.isUseDB)
            {
                Debug.LogError("[Lorrotix::DataBase] Please set using database.");
                Debug.DebugBreak();
                return;
            }

            if (false == this.currentDB.isReady)
            {
                Ready(isTransaction);
            }

            try
            {
                bool bIsReader = this.currentDB.Execute(command, true);
                if (this.isUseTran)
                {
                    if (bIsReader)
                    {
                        CommitTran();
                    }
                    else
                    {
                        RollbackTran();
                    }
                }

                DataBaseLog.Log("Execute Complete");

                if (null != this.onReadFunc)
                {
                    this.onReadFunc.Invoke(key, new DataBaseReader(Convert.ToBoolean(bIsReader) ? this.currentDB.reader : null));
                }
            }
            catch (Exception e)
            {
                Debug.LogErrorFormat("[Lorrotix::DataBase] {0}", e.ToString());
                if (this.isUseTran)
                {
                    RollbackTran();
                }

                if (null != this.onReadFunc)
                {
                    this.onReadFunc.Invoke(key, new DataBaseReader(null));
                }
            }

            this.currentDB.Finish();
        }

        /// <summary>
        /// The key given to ReadyCommand reaches this callback, which lets one handler tell several
        /// queries apart.
        /// </summary>
        public void RegistReadCallback(Action<int, DataBaseReader> onEvent)
        {
            this.onReadFunc = onEvent;
        }
    }
}
