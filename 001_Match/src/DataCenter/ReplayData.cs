/*
 * Keeps replays in memory and writes them to and reads them from text files on disk. ReplayData
 * bundles one match's header, one Team per FieldType slot and an ordered clip list, and its Set
 * and Add methods copy into objects it already owns rather than storing the caller's.
 * ReplayManager holds currRec, the recording in progress. Save copies currRec under a name, clears
 * it, writes a comma-separated file through Export and then calls Load. Load walks each subfolder
 * of the replay folder and rebuilds dicReplay by reading lines through Load_Match, Load_Team and
 * Load_Clip in the order Export wrote them, so the writer and the readers must change together.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace DataCenter
{
    /// <summary>
    /// One replay: a match header, one Team per FieldType value below Max, and clips in recorded
    /// order. The array and list are created once in the constructor and later refilled in place,
    /// so references to them stay valid across Reset and Set.
    /// </summary>
    public class ReplayData
    {
        public Replay.MatchInfo matchInfo   { get; private set; }
        public Replay.Team[] team           { get; private set; }
        public List<Replay.Clip> clips      { get; private set; }

        public ReplayData()
        {
            this.matchInfo = new Replay.MatchInfo();

            // Sized by FieldType.Max, while Reset, Set and SetTeam's typical callers touch the
            // Home and Away slots by name; Export and Load instead walk the whole array by index.
            this.team = new Replay.Team[(int)FieldType.Max];
            for (int i = 0; i < (int)FieldType.Max; ++i)
            {
                this.team[i] = new Replay.Team();
            }

            this.clips = new List<Replay.Clip>();
        }

        /// <summary>
        /// Clears the header, both named teams and the clip list without replacing any of the
        /// objects, so outside references to them still point at this replay.
        /// </summary>
        public void Reset()
        {
            this.matchInfo.Reset();
            this.team[(int)FieldType.Home].Reset();
            this.team[(int)FieldType.Away].Reset();

            this.clips.Clear();
        }

        /// <summary>
        /// Deep-copies another replay: header and team fields are copied, and each clip is cloned
        /// into a new Clip, so later edits to data's clips don't reach this one. Player objects in
        /// the team dictionaries are shared rather than cloned, because Team.Set adds the same
        /// Player instances it is given.
        /// </summary>
        public void Set(ReplayData data)
        {
            this.matchInfo.Set(data.matchInfo);
            this.team[(int)FieldType.Home].Set(data.team[(int)FieldType.Home]);
            this.team[(int)FieldType.Away].Set(data.team[(int)FieldType.Away]);

            // Cleared first so copying into a replay that already has clips doesn't append to the
            // old ones.
            this.clips.Clear();
            foreach (var iter in data.clips)
            {
                Replay.Clip clip = new Replay.Clip();
                clip.Set(iter);
                this.clips.Add(clip);
            }
        }

        public void SetMatchInfo(Replay.MatchInfo data)
        {
            this.matchInfo.Set(data);
        }

        public void SetTeam(FieldType type, Replay.Team teamInfo)
        {
            this.team[(int)type].Set(teamInfo);
        }

        /// <summary>
        /// Stores a copy, so the caller may reuse or change clip after adding it; Load builds each
        /// clip once and hands it here.
        /// </summary>
        public void AddClip(Replay.Clip clip)
        {
            Replay.Clip newClip = new Replay.Clip();
            newClip.Set(clip);
            this.clips.Add(newClip);
        }
    }

    /// <summary>
    /// Owns every named replay found on disk plus the current recording. The constructor calls
    /// Load, so dicReplay mirrors the replay folder as soon as the manager exists.
    /// </summary>
    public class ReplayManager
    {
        /// <summary>
        /// Keyed by bare file name, without the timestamp folder. Load clears and refills it, so
        /// entries put in by other code vanish on the next Load.
        /// </summary>
        public Dictionary<string, ReplayData> dicReplay;
        /// <summary>
        /// The same object is kept for the manager's whole life and only refilled, so anyone
        /// holding this reference sees later changes to it.
        /// </summary>
        public ReplayData currRec { get; private set; }
        public ReplayExporter replayExport { get; private set; }

        public ReplayManager()
        {
            this.dicReplay = new Dictionary<string, ReplayData>();
            this.currRec = new ReplayData();
            this.replayExport = new ReplayExporter();
            this.Load();
        }

        //-- the replays' folder: [ExportFiles]/[Replay] beside the editor's Assets, in a player's data folder (which has no Assets)
        static string replayPath
        {
            get
            {
                string data = Application.dataPath;
                // Example: a dataPath ending in /Game/Assets becomes /Game/[ExportFiles]/[Replay],
                // while a path such as /Game/Game_Data gets /[ExportFiles]/[Replay] appended.
                return data.EndsWith("Assets") ? data.Replace("Assets", "[ExportFiles]/[Replay]") : data + "/[ExportFiles]/[Replay]";
            }
        }

        /// <summary>
        /// Puts a copy of data into currRec instead of storing data itself, so the caller's object
        /// and currRec stay separate apart from the Player objects the teams share.
        /// </summary>
        public void SetCurrentReplay(ReplayData data)
        {
            this.currRec.Reset();
            this.currRec.Set(data);
        }

        /// <summary>
        /// Returns the stored object itself, not a copy, so edits to it change the in-memory entry
        /// until the next Load. A name that is missing logs a warning and returns null.
        /// </summary>
        public ReplayData GetData(string name)
        {
            ReplayData data = null;
            if (this.dicReplay.TryGetValue(name, out data) == false)
            {
                Debug.LogWarningFormat("Not Found Replay Data : name{0}", name);
            }

            return data;
        }

        /// <summary>
        /// The duplicate check is by name only. When the name is free, the order is copy, register,
        /// clear currRec, write the file, then reload; Export receives the copy, so clearing
        /// currRec first does not empty what gets written.
        /// </summary>
        public void Save(string saveName)
        {
            if (this.dicReplay.ContainsKey(saveName))
            {
                // 해당 rec 이름을 가진 데이터가 존재한다면!!
                return;
            }

            ReplayData newReplayData = new ReplayData();
            newReplayData.Set(this.currRec);

            this.dicReplay.Add(saveName, newReplayData);
            this.currRec.Reset();

            Export(saveName, newReplayData);

            // Load clears dicReplay and rebuilds it from every file on disk, so the entry added
            // above is replaced by what is read back from the files.
            Load();
        }

        /// <summary>
        /// Writes one replay as text to replayPath/&lt;timestamp&gt;/filename, where the timestamp
        /// is local time in the yyyy-MM-dd-HH-mm-ss form. Saves within the same second share one
        /// folder, and a file of the same name there is overwritten. Each value is followed by a
        /// comma, and every list length gets its own line ahead of its items, which is the layout
        /// the Load_ methods read back.
        /// </summary>
        public void Export(string filename, ReplayData data)
        {
            string dateText;
            dateText = System.DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");

            var path = string.Format("{0}/{1}", replayPath, dateText);
            var exportPath = string.Format("{0}/{1}", path, filename);

            DirectoryInfo info = new DirectoryInfo(path);
            if (info != null)
            {
                // Create makes the timestamp folder and any missing parent folders, and does
                // nothing if it already exists.
                info.Create();
            }

            // The false argument means overwrite rather than append.
            StreamWriter textWriter = new StreamWriter(exportPath, false);

            string strText = string.Empty;

            // match
            //////////////////////////////////////////////////////////////////////////
            //////////////////////////////////////////////////////////////////////////
            strText = strText + data.matchInfo.gameNo.ToString() + ",";
            strText = strText + data.matchInfo.gameRule.ToString() + ",";
            strText = strText + data.matchInfo.gameLevel.ToString() + ",";
            strText = strText + data.matchInfo.gameMode.ToString() + ",";
            strText = strText + data.matchInfo.gameSubMode.ToString() + ",";

            strText = strText + data.matchInfo.playRuleType.ToString() + ",";
            strText = strText + data.matchInfo.playType.ToString() + ",";
            strText = strText + data.matchInfo.stadiumTID.ToString() + ",";
            strText = strText + data.matchInfo.weatherTID.ToString() + ",";
            strText = strText + data.matchInfo.timeTID.ToString() + ",";

            // Booleans are written as 0 or 1; on reading, only 1 counts as true.
            strText = strText + (data.matchInfo.isWithDH == false ? "0" : "1") + ",";
            strText = strText + (data.matchInfo.isTieBreaking == false ? "0" : "1") + ",";

            // One header line of twelve comma-terminated values, in the same order Load_Match
            // reads them by index.
            textWriter.WriteLine(strText);

            //team club
            //////////////////////////////////////////////////////////////////////////
            //////////////////////////////////////////////////////////////////////////
            for (int i = 0; i < data.team.Length; ++i)
            {
                // For each team in array index order: a six-value team line, then a batter count
                // and one TID,training,condition line per batter, then the same for pitchers.
                // Load_Team reads batters first, so these two blocks must not swap.
                strText = string.Empty;
                strText = strText + data.team[i].teamTID.ToString() + ",";
                strText = strText + (data.team[i].IsHome == false ? "0" : "1") + ",";
                strText = strText + (data.team[i].IsMyTeam == false ? "0" : "1") + ",";
                strText = strText + data.team[i].emblemTID.ToString() + ",";
                strText = strText + data.team[i].uniformTID.ToString() + ",";
                strText = strText + data.team[i].patchTID.ToString() + ",";

                textWriter.WriteLine(strText);

                // team batter
                //////////////////////////////////////////////////////////////////////////
                textWriter.WriteLine(data.team[i].batter.Count.ToString());
                // The count above is on its own line without a trailing comma; Load_Team takes it
                // as the first field and then reads exactly that many player lines.
                foreach (var ball_player in data.team[i].batter)
                {
                    strText = string.Empty;

                    var player = ball_player.Value;

                    strText = strText + player.TID.ToString() + ",";
                    strText = strText + player.training.ToString() + ",";
                    strText = strText + player.condition.ToString() + ",";

                    textWriter.WriteLine(strText);
                }

                // team pitcher
                //////////////////////////////////////////////////////////////////////////
                textWriter.WriteLine(data.team[i].pitcher.Count.ToString());
                foreach (var ball_player in data.team[i].pitcher)
                {
                    strText = string.Empty;

                    var player = ball_player.Value;

                    strText = strText + player.TID.ToString() + ",";
                    strText = strText + player.training.ToString() + ",";
                    strText = strText + player.condition.ToString() + ",";

                    textWriter.WriteLine(strText);
                }
            }

            // clips
            //////////////////////////////////////////////////////////////////////////
            //////////////////////////////////////////////////////////////////////////
            textWriter.WriteLine(data.clips.Count.ToString());
            // Each clip writes a header line (order, clip type as an int), then common, batter and
            // pitcher lines, a runner count and one line per runner slot. Enums are written as
            // their integer values, and Load_Clip casts them back without checking the range.
            foreach (Replay.Clip iter in data.clips)
            {
                strText = string.Empty;
                strText = strText + iter.order.ToString() + ",";
                strText = strText + (((int)iter.type).ToString()) + ",";
                textWriter.WriteLine(strText);

                // common
                strText = string.Empty;
                strText = strText + iter.common.inningtype.ToString() + ",";
                strText = strText + iter.common.inning.ToString() + ",";
                strText = strText + iter.common.count_S.ToString() + ",";
                strText = strText + iter.common.count_B.ToString() + ",";
                strText = strText + iter.common.count_O.ToString() + ",";
                strText = strText + iter.common.batterOrder.ToString() + ",";
                textWriter.WriteLine(strText);

                // batter
                strText = string.Empty;
                strText = strText + iter.batter.TID.ToString() + ",";
                strText = strText + (((int)iter.batter.swingType).ToString()) + ",";
                strText = strText + iter.batter.swingTiming.ToString() + ",";
                strText = strText + (iter.batter.IsBunt == false ? "0" : "1") + ",";
                // Vectors are flattened into their components, x then y (then z), and Load_Clip
                // rebuilds them in that same order.
                strText = strText + iter.batter.hitPoint.x.ToString() + ",";
                strText = strText + iter.batter.hitPoint.y.ToString() + ",";
                strText = strText + iter.batter.hitPos.x.ToString() + ",";
                strText = strText + iter.batter.hitPos.y.ToString() + ",";
                strText = strText + iter.batter.hitPos.z.ToString() + ",";
                strText = strText + iter.batter.hitLH.ToString() + ",";
                strText = strText + iter.batter.hitLR.ToString() + ",";
                strText = strText + iter.batter.hitForce.ToString() + ",";
                textWriter.WriteLine(strText);

                // pitcher
                strText = string.Empty;
                strText = strText + iter.pitcher.TID.ToString() + ",";
                strText = strText + iter.pitcher.pitchCount.ToString() + ",";
                strText = strText + iter.pitcher.pitchTID.ToString() + ",";
                strText = strText + (((int)iter.pitcher.pitchType).ToString()) + ",";
                strText = strText + iter.pitcher.pitchPoint.x.ToString() + ",";
                strText = strText + iter.pitcher.pitchPoint.y.ToString() + ",";
                strText = strText + (((int)iter.pitcher.errorType).ToString()) + ",";
                textWriter.WriteLine(strText);

                // runner
                int runnerCount = iter.runner.runnerList.Length;
                // runnerList always has four slots (see Runner's constructor), so four runner
                // lines are written even for empty bases; an empty slot after Reset writes
                // -1,-1,-1,-1,0,-1,-1,0,.
                textWriter.WriteLine(runnerCount.ToString());
                for (int i = 0; i < runnerCount; ++i)
                {
                    var rl = iter.runner.runnerList[i];

                    strText = string.Empty;
                    strText = strText + rl.TID.ToString() + ",";
                    strText = strText + rl.onBase.ToString() + ",";
                    strText = strText + rl.leadDist.ToString() + ",";
                    strText = strText + rl.leadDelay.ToString() + ",";
                    strText = strText + (rl.IsSteal == false ? "0" : "1") + ",";
                    strText = strText + rl.stealDelay.ToString() + ",";
                    strText = strText + rl.endBase.ToString() + ",";
                    // The base-run count sits inside the runner line and is followed by six values
                    // per base run, so a runner with two base runs has 8 + 2 × 6 = 20 values on
                    // its line.
                    strText = strText + rl.baserunList.Count.ToString() + ",";
                    foreach (var br in rl.baserunList)
                    {
                        strText = strText + br.delay.ToString() + ",";
                        strText = strText + br.startPos.x.ToString() + ",";
                        strText = strText + br.startPos.y.ToString() + ",";
                        strText = strText + br.startPos.z.ToString() + ",";
                        strText = strText + br.targetBase.ToString() + ",";
                        strText = strText + br.pathStartBase.ToString() + ",";
                    }

                    textWriter.WriteLine(strText);
                }
            }

            // Close flushes the buffered lines into the file.
            textWriter.Close();
        }

        /// <summary>
        /// Rebuilds dicReplay from scratch; with no replay folder it stays empty. Only files one
        /// level down, inside each timestamp folder, are read, and files lying directly in the
        /// replay folder are ignored. When two folders hold the same file name, the first one
        /// enumerated is kept and the others are skipped.
        /// </summary>
        public void Load()
        {
            this.dicReplay.Clear();

            var path = replayPath;
            if (Directory.Exists(path) == false)
                return;

            DirectoryInfo di = new DirectoryInfo(path);
            foreach (var dir in di.GetDirectories())
            {
                foreach (FileInfo iter in dir.GetFiles())
                {
                    if (iter.Exists == false)
                        continue;
                    if (this.dicReplay.ContainsKey(iter.Name))
                        continue;

                    // add new replay data
                    ReplayData newData = new ReplayData();
                    // The entry is added before parsing. A truncated file makes ReadLine return
                    // null and Split throw, and a malformed value makes int.Parse or float.Parse
                    // throw; either way the exception leaves Load with this entry only partly
                    // filled.
                    this.dicReplay.Add(iter.Name, newData);

                    StreamReader reader = new StreamReader(iter.FullName);
                    // All readers below share this one StreamReader and advance it line by line,
                    // so the calls must run header, then FieldType.Max teams, then clips, exactly
                    // as Export wrote them.
                    if (reader != null)
                    {
                        //----------------------------------------------
                        // match info
                        newData.matchInfo.Set(Load_Match(reader));

                        //----------------------------------------------
                        // team info (home, away)
                        for (int teamCount = 0; teamCount < (int)FieldType.Max; ++teamCount)
                        {
                            // Teams fill the array slots in index order, the same order Export
                            // walked data.team.
                            newData.team[teamCount].Set(Load_Team(reader));
                        }

                        string strText;
                        string[] split;

                        //----------------------------------------------
                        // clips
                        strText = reader.ReadLine();
                        split = strText.Split(',');
                        // Clip count line; each Load_Clip call consumes one clip's lines, and
                        // AddClip stores a copy of the result.
                        int clipCount = int.Parse(split[0]);
                        for (int c = 0; c < clipCount; c++)
                        {
                            newData.AddClip(Load_Clip(reader));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses the header line into a new MatchInfo. A bool field is true only when its value is
        /// exactly 1. The trailing comma leaves an empty last element after Split, which is never
        /// indexed.
        /// </summary>
        private Replay.MatchInfo Load_Match(StreamReader reader)
        {
            Replay.MatchInfo data = new Replay.MatchInfo();

            string strText;
            string[] split;
            int index = 0;

            strText = reader.ReadLine();
            split = strText.Split(',');

            index = 0;
            data.gameNo =           int.Parse(split[index++]);
            data.gameRule = int.Parse(split[index++]);
            data.gameLevel = int.Parse(split[index++]);
            data.gameMode =         int.Parse(split[index++]);
            data.gameSubMode =      int.Parse(split[index++]);

            data.playRuleType = int.Parse(split[index++]);
            data.playType =         int.Parse(split[index++]);
            data.stadiumTID =       int.Parse(split[index++]);
            data.weatherTID =       int.Parse(split[index++]);
            data.timeTID =          int.Parse(split[index++]);

            data.isWithDH =         (1 == int.Parse(split[index++]));
            data.isTieBreaking =    (1 == int.Parse(split[index++]));

            return data;
        }

        /// <summary>
        /// Reads one team block: the team line, then two count-prefixed player lists, batters on
        /// pass 0 and pitchers on pass 1 (0 == type chooses batter). Fields the file does not hold
        /// keep the defaults of freshly built objects.
        /// </summary>
        private Replay.Team Load_Team(StreamReader reader)
        {
            Replay.Team data = new Replay.Team();
            
            string strText;
            string[] split;
            int index = 0;

            // team info
            //----------------------------------------------
            strText = reader.ReadLine();
            split = strText.Split(',');
            index = 0;

            data.teamTID = int.Parse(split[index++]);
            data.IsHome = (1 == int.Parse(split[index++]));
            data.IsMyTeam = (1 == int.Parse(split[index++]));
            data.emblemTID = int.Parse(split[index++]);
            data.uniformTID = int.Parse(split[index++]);
            data.patchTID = int.Parse(split[index++]);

            // batter & Pitcher
            //----------------------------------------------
            for (int type = 0; type < 2; ++type)
            {
                index = 0;
                strText = reader.ReadLine();
                split = strText.Split(',');

                int memberCount = int.Parse(split[index++]);
                for (int idx = 0; idx < memberCount; ++idx)
                {
                    index = 0;
                    strText = reader.ReadLine();
                    split = strText.Split(',');

                    var newPlayer = new Replay.Player();
                    newPlayer.TID = int.Parse(split[index++]);
                    newPlayer.training = int.Parse(split[index++]);
                    newPlayer.condition = int.Parse(split[index++]);

                    // SetPlayer keeps the first player seen for a TID, so a later line with the
                    // same TID is dropped.
                    data.SetPlayer(0 == type, newPlayer);
                }
            }

            return data;
        }

        /// <summary>
        /// Reads one clip's header, common, batter and pitcher lines plus its runner lines into a
        /// new Clip. Its parts already hold their constructor values, and defender and situation
        /// keep them.
        /// </summary>
        private Replay.Clip Load_Clip(StreamReader reader)
        {
            Replay.Clip data = new Replay.Clip();

            string strText;
            string[] split;
            int index = 0;

            // clip
            //----------------------------------------------
            strText = reader.ReadLine();
            split = strText.Split(',');
            index = 0;

            data.order = int.Parse(split[index++]);
            data.type = (Replay.ClipType)int.Parse(split[index++]);

            // common
            //----------------------------------------------
            index = 0;
            strText = reader.ReadLine();
            split = strText.Split(',');

            data.common.inningtype = int.Parse(split[index++]);
            data.common.inning = int.Parse(split[index++]);
            data.common.count_S = int.Parse(split[index++]);
            data.common.count_B = int.Parse(split[index++]);
            data.common.count_O = int.Parse(split[index++]);
            data.common.batterOrder = int.Parse(split[index++]);

            // batter
            //----------------------------------------------
            index = 0;
            strText = reader.ReadLine();
            split = strText.Split(',');
            data.batter.TID = int.Parse(split[index++]);
            data.batter.swingType = (batter_swing)(int.Parse(split[index++]));
            data.batter.swingTiming = int.Parse(split[index++]);
            data.batter.IsBunt = (1 == int.Parse(split[index++]));
            // C# evaluates arguments left to right, so each index++ hands out x, then y (then z)
            // in the order Export wrote them.
            data.batter.hitPoint = new Vector2(float.Parse(split[index++]), float.Parse(split[index++]));
            data.batter.hitPos = new Vector3(float.Parse(split[index++]), float.Parse(split[index++]), float.Parse(split[index++]));
            data.batter.hitLH = float.Parse(split[index++]);
            data.batter.hitLR = float.Parse(split[index++]);
            data.batter.hitForce = float.Parse(split[index++]);


            // pitcher
            //----------------------------------------------
            index = 0;
            strText = reader.ReadLine();
            split = strText.Split(',');
            data.pitcher.TID            = int.Parse(split[index++]);
            data.pitcher.pitchCount     = int.Parse(split[index++]);
            data.pitcher.pitchTID       = int.Parse(split[index++]);
            data.pitcher.pitchType      = (PitchType)(int.Parse(split[index++]));
            data.pitcher.pitchPoint     = new Vector2(float.Parse(split[index++]), float.Parse(split[index++]));
            data.pitcher.errorType      = (CarelessPitchType)(int.Parse(split[index++]));

            // runner
            //----------------------------------------------
            strText = reader.ReadLine();
            split = strText.Split(',');
            int runnerCount = int.Parse(split[0]);
            for (int i = 0; i < runnerCount; i++)
            {
                index = 0;
                strText = reader.ReadLine();
                split = strText.Split(',');
                // Runner line i fills slot i directly, matching the slot order Export used. A
                // count above the array's four slots would throw IndexOutOfRangeException.
                data.runner.runnerList[i].TID = int.Parse(split[index++]);
                data.runner.runnerList[i].onBase = int.Parse(split[index++]);
                data.runner.runnerList[i].leadDist = float.Parse(split[index++]);
                data.runner.runnerList[i].leadDelay = float.Parse(split[index++]);
                data.runner.runnerList[i].IsSteal = (1 == int.Parse(split[index++]));
                data.runner.runnerList[i].stealDelay = float.Parse(split[index++]);
                data.runner.runnerList[i].endBase = int.Parse(split[index++]);

                // The base-run count is field 7 of the same line, and each base run then takes six
                // more fields; with a count of 2, fields 8 to 19 are read.
                int baserunCount = int.Parse(split[index++]);
                for (int j = 0; j < baserunCount; ++j)
                {
                    Replay.BaseRun baserun = new Replay.BaseRun();
                    baserun.delay = float.Parse(split[index++]);
                    baserun.startPos = new Vector3(float.Parse(split[index++]), float.Parse(split[index++]), float.Parse(split[index++]));
                    baserun.targetBase = int.Parse(split[index++]);
                    baserun.pathStartBase = int.Parse(split[index++]);
                    // Appends, relying on the list being empty in a freshly built Clip.
                    data.runner.runnerList[i].baserunList.Add(baserun);
                }
            }

            return data;
        }
    }
}
