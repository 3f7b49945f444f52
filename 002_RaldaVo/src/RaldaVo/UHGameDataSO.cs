/*
 * Keeps the in-memory action flow list and the queue of session-close requests, and persists both
 * to files. The class is a lazily created singleton reached through Get. init clears the actions,
 * loads the resend queue, and moves a leftover current-session request into that queue.
 * AddActionData appends actions and, after every _DataSaveCount new entries, appends the newest
 * entries to ACTIONFLOW_FILE_PATH as JSON lines. The backup queue holds at most five requests. It
 * is written with BinaryFormatter by MakeBackupFile, and the current request is written by
 * MakeCurrentSessionFile.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace RaldaVo
{
    public class UHGameDataSO {

        private static UHGameDataSO instance;

        public long lastSessionSucessTime;

        /// <summary>
        /// Kept equal to the list count only by init and AddActionData; the remove and clear
        /// methods leave it unchanged.
        /// </summary>
        public int ActionDataCount = 0;

        /// <summary>
        /// Count at the last flush. AddActionData writes again once the list has grown
        /// _DataSaveCount past this value.
        /// </summary>
        private int lastSavedActionDataCount = 0;

        private List<ActionFlowModel> mActionData = new List<ActionFlowModel>();

        public  SessionCloseBackupList backupList;
        public  SessionCloseReqBackup currentSessionReq;

        /// <summary>
        /// Serves as both the flush threshold and the number of trailing entries that
        /// WriteActionFlow writes.
        /// </summary>
        private int _DataSaveCount = 10;

        public static UHGameDataSO Get
        {
            get
            {
                if (instance == null)
                    instance = new UHGameDataSO();

                return instance;
            }
            set
            {
                instance = value;
            }
        }

        /// <summary>
        /// The backup list is loaded before the current-request file, so a leftover request is
        /// appended to the loaded queue rather than lost when the queue is replaced.
        /// </summary>
        public void init()
        {
            try
            {
                ClearActionData();
                // After ClearActionData the list is non-null and empty, so this sets the count to
                // 0.
                this.ActionDataCount = this.mActionData != null ? this.mActionData.Count : 0;

                backupList = new SessionCloseBackupList();
                currentSessionReq = new SessionCloseReqBackup();

                if (CheckExsistFile(FilePath.ACTIONFLOW_FILE_PATH))
                {
                }

                // CheckExsistFile deletes a zero-length file and reports it as absent, so an empty
                // file never reaches deserialization.
                if (CheckExsistFile(FilePath.RESEND_REQUEST_FILE_NAME))
                {
                    UHLog.Log("[UHGameDataSO] {0} is Exsist.", FilePath.RESEND_REQUEST_FILE_NAME);
                    // A failed read returns null and leaves backupList null; AddBackupRequest and
                    // hasResendData both tolerate a null backupList.
                    backupList = (SessionCloseBackupList)BinaryDeserialize<SessionCloseBackupList>(FilePath.RESEND_REQUEST_FILE_PATH);
                }


                if (CheckExsistFile(FilePath.CURRENT_REQUEST_FILE_NAME))
                {
                    currentSessionReq = (SessionCloseReqBackup)BinaryDeserialize<SessionCloseReqBackup>(FilePath.CURRENT_REQUEST_FILE_PATH);
                    // Only a request with a non-null request field is queued. The file is deleted
                    // either way, so a leftover request is restored at most once and survives on
                    // disk only after MakeBackupFile.
                    if (currentSessionReq != null && currentSessionReq.request != null)
                    {
                        AddBackupRequest(currentSessionReq);
                    }
                    RemoveBackupFile(FilePath.CURRENT_REQUEST_FILE_PATH);
                }

                UHLog.Log("[UHGameDataSO] init : ActionDataCount = {0}", this.ActionDataCount);

            }
            catch (Exception e)
            {
                UHLog.LogError(e.ToString());
            }
        }

        /// <summary>
        /// While the list holds exactly one entry, any type other than 0x1101 is not stored, and a
        /// screen-data refresh is requested instead. Example: with the last save at 0, the 10th
        /// append flushes entries 0–9 and sets the saved count to 10; the next flush happens at 20.
        /// </summary>
        public void AddActionData(ActionFlowModel data)
        {
            if(mActionData.Count==1 && !(data.type == 0x1101)){
                    UHLog.Log("[UHGameDataSO] AddActionData = {0} / type = {1}", this.mActionData.Count, data.type);
                    UHMainManager.Get.SessionMgr.RefreshScreenData();
                }else{
                mActionData.Add(data);
                this.ActionDataCount = mActionData.Count;
                if ((this.mActionData.Count - this.lastSavedActionDataCount) >= _DataSaveCount)
                {
                    // The saved count moves before the write, and it moves whether or not the
                    // write succeeds.
                    UpdateLastSavedActionCount();
                    WriteActionFlow(FilePath.ACTIONFLOW_FILE_PATH,mActionData);
                }
             }
            
        }

        public void UpdateLastSavedActionCount(){
            this.lastSavedActionDataCount = this.ActionDataCount;
        }

        /// <summary>
        /// Requires at least one stored action; it sets both "o" and "d" on the last entry's
        /// message to objectId.
        /// </summary>
        public void AddObejctIdToActionData(string objectId)
        {
            ActionFlowModel data = GetLastActionData();
            data.message.SetField("o", objectId);
            data.message.SetField("d", objectId);
        }

        /// <summary>
        /// An index at or past Count returns null, and a negative index throws inside the try and
        /// also returns null.
        /// </summary>
        public ActionFlowModel GetActionData(int index){
            try
            {
                if (index < mActionData.Count)
                    return mActionData[index];
                else
                    return null;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// On an empty list the index is −1, so this returns null.
        /// </summary>
        public ActionFlowModel GetLastActionData()
        {
            return GetActionData(this.mActionData.Count - 1);
        }

        /// <summary>
        /// Scans from the end and removes only the most recent entry of type 8192; if there is
        /// none, the list is unchanged.
        /// </summary>
        public void RemoveLastTabAction(){
            int index = -1;
            for (int i = this.mActionData.Count - 1; i >= 0; i--)
            {
                if(this.mActionData[i].type == 8192){
                    index = i;
                    break;
                }
            }

            if (index >= 0)
                RemoveActionData(index, false);
        }

        /// <summary>
        /// An index out of range throws from RemoveAt.
        /// </summary>
        public void RemoveActionData(int index,bool needSave = true)
        {
            mActionData.RemoveAt(index);
        }

        /// <summary>
        /// Throws on an empty list.
        /// </summary>
        public void RemoveLastActionData()
        {
            mActionData.RemoveAt(mActionData.Count - 1);
        }

        public void ClearActionData()
        {
            mActionData.Clear();
        }

        /// <summary>
        /// Marks the session closed in UHDataManager before serializing the current actions.
        /// </summary>
        public string GetActionFlowJsonString()
        {
            UHDataManager.Get.SetSessionClose();
            string af_string = GetActionFlowJsonString(mActionData);

            return af_string;
        }

        /// <summary>
        /// Produces one JSON line per entry with fields t, u and m, where m is added even when
        /// null. An empty list gives an empty string.
        /// </summary>
        public string GetActionFlowJsonString(List<ActionFlowModel> list)
        {
            StringBuilder result = new StringBuilder();

            for (int i = 0; i < list.Count; i++)
            {
                ActionFlowModel data = list[i];
                JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
                json.AddField("t", data.t);
                json.AddField("u", data.u);
                json.AddField("m", data.m);

                string json_string = json.ToString();

                result.AppendLine(json_string);
            }

            return result.ToString();
        }

        /// <summary>
        /// Joins lines that are already serialized, such as those from ReadActionFlowFile, one per
        /// line.
        /// </summary>
        public string GetActionFlowJsonString(List<string> list)
        {
            StringBuilder result = new StringBuilder();

            for (int i = 0; i < list.Count; i++)
            {
                 UHLog.Log("[Resend] GetActionFlowJsonString : {0}", list[i]);       
                 result.AppendLine(list[i]);
            }

            return result.ToString();
        }

        /// <summary>
        /// Keeps at most five entries: with five present, the oldest is dropped before the new one
        /// is added. Passing lastData enqueues it as is. Passing null builds a request from
        /// SessionMgr.SessionCloseBak and also clears the action list. Errors are swallowed without
        /// logging.
        /// </summary>
        public void AddBackupRequest(SessionCloseReqBackup lastData = null){
            try
            {
                if (backupList == null)
                    backupList = new SessionCloseBackupList();

                if (backupList != null && backupList.list.Count > 4)
                    backupList.list.RemoveFirst();
                

                SessionCloseReqBackup reqData = new SessionCloseReqBackup();

                if (lastData != null)
                {
                    if (backupList.list == null)
                        backupList.list = new LinkedList<SessionCloseReqBackup>();
                    
                    backupList.list.AddLast(lastData);
                }
                else
                {
                    reqData.SetData(UHMainManager.Get.SessionMgr.SessionCloseBak);
                    if(backupList.list == null) 
                        backupList.list = new LinkedList<SessionCloseReqBackup>();
                    backupList.list.AddLast(reqData);
                    mActionData.Clear();
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Drops the newest queued request, if any.
        /// </summary>
        public void RemoveLastBackupRequest(){
            if (backupList != null && backupList.list.Count > 0) 
                backupList.list.RemoveLast();
        }

        /// <summary>
        /// Replaces the resend file with the current queue.
        /// </summary>
        public void MakeBackupFile()
        {
            FileInfo file = new FileInfo(FilePath.RESEND_REQUEST_FILE_PATH);
            if (file.Exists)
            {
                file.Delete();
            }

            BinarySerialize(this.backupList, FilePath.RESEND_REQUEST_FILE_PATH);
            UHLog.Log("[BackupFile] MakeBackupFile Complete");
        }

        public void RemoveBackupFile(string path)
        {
            FileInfo file = new FileInfo(path);
            if (file.Exists)
            {
                file.Delete();
                UHLog.Log("[BackupFile] RemoveBackupFile Complete");
            }
        }

        /// <summary>
        /// backupList must be non-null.
        /// </summary>
        public void ClearQueue()
        {
            backupList.list.Clear();
        }

        /// <summary>
        /// Replaces the held request; it reaches disk only through MakeCurrentSessionFile.
        /// </summary>
        public void AddCurrentSessionData(SessionCloseReqBackup data)
        {
            if (currentSessionReq == null)
                currentSessionReq = new SessionCloseReqBackup();

            currentSessionReq = data;
        }

        public void MakeCurrentSessionFile()
        {
            FileInfo file = new FileInfo(FilePath.CURRENT_REQUEST_FILE_PATH);
            if (file.Exists)
            {
                file.Delete();
            }

            BinarySerialize(this.currentSessionReq, FilePath.CURRENT_REQUEST_FILE_PATH);
            UHLog.Log("[BackupFile] MakeCurrentSessionFile Complete");
        }

        /// <summary>
        /// Appends the last _DataSaveCount entries of list (or mActionData when list is null) as
        /// UTF-8 JSON lines, leaving out m when it is null. Example: with 23 entries, indices 13–22
        /// are written. The list needs at least _DataSaveCount entries, which AddActionData
        /// guarantees before calling. Errors are logged.
        /// </summary>
        public void WriteActionFlow(string path,List<ActionFlowModel> list = null)
        {
            try
            {
                List<ActionFlowModel> fList = (list != null) ? list : this.mActionData;

                List<ActionFlowModel> writeList = new List<ActionFlowModel>();

                int startIndex = fList.Count - _DataSaveCount;
                int endIndex = fList.Count - 1;

                UHLog.Log("[WriteActionFlow] {0} / {1}", startIndex, endIndex);

                for (int i = startIndex; i <= endIndex; i++)
                {
                    writeList.Add(fList[i]);
                }

                // Append mode makes each flush add to the file instead of replacing it.
                FileStream stream = new FileStream(path, FileMode.Append, FileAccess.Write);
                StreamWriter s_writer = new StreamWriter(stream, Encoding.UTF8);

                for (int i = 0; i < writeList.Count; i++)
                {
                    ActionFlowModel data = writeList[i];
                    JSONObject json = new JSONObject(JSONObject.Type.OBJECT);
                    json.AddField("t", data.t);
                    json.AddField("u", data.u);
                    if(data.m != null)json.AddField("m", data.m);

                    string json_String = json.ToString();
                    UHLog.Log("WriteActionFlow : af_string : {0}", json_String);
                    s_writer.WriteLine(json_String);
                }
                s_writer.Flush();
                s_writer.Close();
                stream.Close();
            }
            catch (Exception e)
            {
                UHLog.Log(e.ToString());
            }
        }

        /// <summary>
        /// OpenOrCreate creates the file if it is missing, in which case the result is an empty
        /// list; otherwise there is one string per line.
        /// </summary>
        public List<string> ReadActionFlowFile(string path)
        {
            List<string> list = new List<string>();

            FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read);
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);

            reader.BaseStream.Seek(0, SeekOrigin.Begin);
            while (reader.Peek() > -1)
            {
                string readLine = reader.ReadLine();
                list.Add(readLine);
            }
            reader.Close();
            stream.Close();

            return list;

        }

        public bool hasResendData()
        {
            return (backupList != null && backupList.list.Count > 0);
        }

        /// <summary>
        /// Returns the live queue, so caller changes affect backupList. It requires a non-null
        /// backupList.
        /// </summary>
        public LinkedList<SessionCloseReqBackup> GetResendData()
        {
            return backupList.list;
        }

        /// <summary>
        /// name is taken relative to FILE_ROOT_PATH; a zero-length file is deleted and reported as
        /// missing.
        /// </summary>
        public bool CheckExsistFile(string name)
        {
            FileInfo file = new FileInfo(string.Format("{0}/{1}", FilePath.FILE_ROOT_PATH, name));

            if (file.Exists)
            {
                if (file.Length == 0)
                {
                    file.Delete();
                    return false;
                }
            }

            return file.Exists;
        }

        /// <summary>
        /// MakeBackupFile passes a SessionCloseBackupList, so overload resolution picks this
        /// non-generic version over the generic one.
        /// </summary>
        public void BinarySerialize(SessionCloseBackupList data, string filePath)
        {
            try
            {
                using (FileStream fileStream = File.Create(filePath))
                {
                    var binaryFormatter = new BinaryFormatter();
                    binaryFormatter.Serialize(fileStream, data);
                    fileStream.Close();
                }
            }
            catch (Exception e)
            {
                UHLog.Log(e.ToString());
            }
        }

        public void BinarySerialize<T>(T data, string filePath){

            try
            {
                using (FileStream fileStream = File.Create(filePath))
                {
                    var binaryFormatter = new BinaryFormatter();
                    binaryFormatter.Serialize(fileStream, data);
                    fileStream.Close();
                }
            }
            catch (Exception e)
            {
                UHLog.Log(e.ToString());
            }
        }

        /// <summary>
        /// Returns null after logging when the file is missing, unreadable, or not of type T;
        /// callers cast the result back to T.
        /// </summary>
        public System.Object BinaryDeserialize<T>(string filePath) {
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                using (FileStream file = new FileStream(filePath, FileMode.Open))
                {
                    T data = (T)bf.Deserialize(file);

                    return data;
                }
            }
            catch (Exception e)
            {
                UHLog.Log(e.ToString());
                return null;
            }
        }
    }
}
