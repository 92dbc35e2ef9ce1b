/*
 * Records a game's player commands into an in-memory binary log and replays them later by frame
 * number. CreateNewReplay must run first. One of CreateBossGame, CreatePvEGame or CreatePvPGame
 * then writes the setup header, and the record methods append one entry per command, tagged with
 * game.frameId. SaveFile writes the header followed by the log, while GetReplayServerBase64 emits
 * the log behind a short prefix that carries no setup. ReadReplay parses either form, rebuilds the
 * game from the header when one is present, and groups commands by frame so Apply can run them as
 * each frame comes up.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;

namespace LogicModule
{
    public class ReplayManager
    {
        /// <summary>
        /// Set by CreateNewReplay and cleared once ReadReplay has rebuilt a game from a header. It
        /// gates every record method, the mode setup methods and readFrame.
        /// </summary>
        bool recording = false;
        /// <summary>
        /// Set only at the end of ReadReplay; Apply does nothing until then.
        /// </summary>
        bool playing = false;
        MainGame game;
        /// <summary>
        /// Command log written by the record methods. Each entry starts with a 4-byte frame id and
        /// a 1-byte eContrlType.
        /// </summary>
        Stream replayStream;
        BinaryWriter replayWriter;
        /// <summary>
        /// Setup header written by InitReplayStream and the mode setup methods. It is kept apart
        /// from the command log so SaveFile can put it first.
        /// </summary>
        Stream headerStream;
        BinaryWriter headerWriter;

        /// <summary>
        /// Counts UseItem entries parsed by ReadReplay that Apply has not yet consumed. Apply
        /// decrements it but never below zero. It is not reset on load, so loading two replays on
        /// one instance adds the counts.
        /// </summary>
        public int reviveTime = 0;
        /// <summary>
        /// Stored as one byte in each log entry, so the member order fixes the stored values:
        /// TurnAI is 0, UseSkillTarget 3 and AutoFinish 7. Reordering the members changes how
        /// existing replays decode.
        /// </summary>
        public enum eContrlType
        {
            TurnAI,
            Summon,
            UseSkill,
            UseSkillTarget,
            UseSkillPosition,
            UseItem,
            SpecialAttack,
            AutoFinish
        }

        /// <summary>
        /// One parsed log entry; what each field means depends on cType. For TurnAI intValue1 is 1
        /// or 0, for Summon it is the card id, and for the skill types it is the skill id.
        /// intValue2 and param hold the target count and the targets of UseSkillTarget. For skill
        /// and special attack entries, TeamID holds the agent id written by the record method.
        /// </summary>
        public class Frame
        {
            public uint id = 0;         // frame id
            public int TeamID;
            public eContrlType cType;
            public int[] param;     // skill target

            public int intValue1 = -1;
            public int intValue2 = -1;
        }

        /// <summary>
        /// Maps a frame id to the commands recorded at that frame, in log order. It is rebuilt on
        /// every ReadReplay.
        /// </summary>
        Dictionary<uint, List<Frame>> replayMap;

        public ReplayManager(MainGame _game)
        {
            game = _game;
        }

        /// <summary>
        /// Gzips a byte array in memory. leaveOpen is true so the MemoryStream stays usable after
        /// gzip.Close. The Close flushes the final block and footer; reading the stream before it
        /// would give truncated output.
        /// </summary>
        public static byte[] Compress(byte[] rawData)
        {
            System.IO.MemoryStream inputStream = new System.IO.MemoryStream();
            GZipStream gzip = new GZipStream(inputStream, CompressionMode.Compress, true);
            gzip.Write(rawData, 0, rawData.Length);

            gzip.Close();

            byte[] zippedData = inputStream.ToArray();
            return zippedData;
        }

        /// <summary>
        /// Inflates gzip data by pulling 1 KB chunks into a growing MemoryStream until Read returns
        /// 0, so the output size need not be known in advance.
        /// </summary>
        public static byte[] Decompress(byte[] zippedData)
        {
            System.IO.MemoryStream inputStream = new System.IO.MemoryStream(zippedData);

            GZipStream gzip = new GZipStream(inputStream, CompressionMode.Decompress);
            System.IO.MemoryStream Stream = new System.IO.MemoryStream();

            byte[] Buffer = new byte[1024];
            while (true)
            {
                int Read = gzip.Read(Buffer, 0, Buffer.Length);
                if (Read <= 0)
                    break;

                Stream.Write(Buffer, 0, Read);
            }

            gzip.Close();

            return Stream.ToArray();
        }

        /// <summary>
        /// Builds the Base64 form of the replay: the data hash, the random seed and a 0 marker,
        /// followed by the raw command log. Because of the 0 marker, ReadReplay skips game creation
        /// when loading it. CreateNewReplay must have run first, since replayStream is used
        /// directly.
        /// </summary>
        public string GetReplayServerBase64()
        {
            // server headers
            Stream serverHeadStream = new MemoryStream();
            BinaryWriter serverWriter = new BinaryWriter(serverHeadStream);
            serverWriter.Write(CRC32.mergeCRC32(0, DataManager.Instance.GameDataHash));
            serverWriter.Write(game.rndSeed);
            serverWriter.Write((int)0);
            // After seeking to 0, reading the MemoryStream to its end leaves its position at the
            // end again. Later record calls therefore keep appending rather than overwriting.
            replayStream.Seek(0, SeekOrigin.Begin);
            byte[] replayAllData = new byte[replayStream.Length];
            int readed = replayStream.Read(replayAllData, 0, (int)replayStream.Length);
            serverWriter.Write(replayAllData);

            // Rewind the assembled buffer so the whole prefix and log are read back out.
            serverHeadStream.Seek(0, SeekOrigin.Begin);
            replayAllData = new byte[serverHeadStream.Length];
            readed = serverHeadStream.Read(replayAllData, 0, (int)serverHeadStream.Length);
            return Convert.ToBase64String(replayAllData);
        }

        /// <summary>
        /// Reverses GetReplayServerBase64. Base64 of a SaveFile image also loads, because
        /// ReadReplay checks the marker.
        /// </summary>
        public bool LoadReplayByBase64(string _base64)
        {
            return ReadReplay(Convert.FromBase64String(_base64));
        }

        /// <summary>
        /// Reads the whole file into memory and hands it to ReadReplay. FileMode.Open throws if the
        /// file does not exist.
        /// </summary>
        public bool LoadFile(string path)
        {
            FileStream fs = new FileStream(path, FileMode.Open);
            if (fs != null)
            {
                byte[] replayHeaderData = new byte[fs.Length];

                fs.Read(replayHeaderData, 0, (int)fs.Length);
                fs.Close();

                return ReadReplay(replayHeaderData);
            }

            return false;
        }

        /// <summary>
        /// Writes the setup header followed by the command log, which is the layout ReadReplay
        /// expects when the marker is 1. FileMode.Create overwrites an existing file.
        /// </summary>
        public bool SaveFile(string path)
        {
            FileStream fs = new FileStream(path, FileMode.Create);
            if (fs != null)
            {
                headerStream.Seek(0, SeekOrigin.Begin);
                byte[] replayHeaderData = new byte[headerStream.Length];
                headerStream.Read(replayHeaderData, 0, (int)headerStream.Length);

                fs.Write(replayHeaderData, 0, replayHeaderData.Length);

                // Uses the same seek-and-read-to-end pattern as the header, leaving both streams
                // positioned at their ends for further appends.
                replayStream.Seek(0, SeekOrigin.Begin);
                replayHeaderData = new byte[replayStream.Length];
                replayStream.Read(replayHeaderData, 0, (int)replayStream.Length);

                fs.Write(replayHeaderData, 0, replayHeaderData.Length);

                fs.Close();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts a fresh recording with empty header and log buffers, discarding any previous
        /// ones. It must come before InitReplayStream and the record methods, which write through
        /// these writers.
        /// </summary>
        public void CreateNewReplay()
        {
            headerStream = new MemoryStream();
            headerWriter = new BinaryWriter(headerStream);

            replayStream = new MemoryStream();
            replayWriter = new BinaryWriter(replayStream);

            recording = true;
            playing = false;
        }

        /// <summary>
        /// Writes the common header: hash, seed, marker 1, a game type byte, the card count with
        /// each card, then one int per element power. The order must match ReadReplay field for
        /// field. playerCards may hold only SAgentInfo items, or the foreach cast throws.
        /// </summary>
        public void InitReplayStream(ArrayList playerCards)
        {
            headerWriter.Write(CRC32.mergeCRC32(0, DataManager.Instance.GameDataHash));
            headerWriter.Write(game.rndSeed);
            headerWriter.Write(1);
            headerWriter.Write((byte)game.gameType);

            headerWriter.Write(playerCards.Count);
            foreach (SAgentInfo info in playerCards)
            {
                SAgentInfoWriter.WriteStream(info, headerWriter);
            }
			for (int i = 0; i < game.elementPower.Length; ++i)
			{
				headerWriter.Write(game.elementPower[i]);
			}
        }

        /// <summary>
        /// Writes the boss header tail: a bool for the friend card, the card if present, then the
        /// boss id, a 64-bit health and the enhance level. A friend card with cardID 0 is written
        /// as absent.
        /// </summary>
        public void CreateBossGame(ArrayList playerCards, SAgentInfo friendCard, int _BossCardID, long BossHealth,int BossEnhance)
        {
            if (!recording)
            {
                return;
            }

            InitReplayStream(playerCards);

            if (friendCard != null && friendCard.cardID != 0)
            {
                headerWriter.Write(true);
                SAgentInfoWriter.WriteStream(friendCard, headerWriter);
            }
            else
            {
                headerWriter.Write(false);
            }

            headerWriter.Write(_BossCardID);
            headerWriter.Write(BossHealth);
			headerWriter.Write(BossEnhance);

        }

        /// <summary>
        /// Writes the PvE header tail: the optional friend card as in the boss layout, then the map
        /// id.
        /// </summary>
        public void CreatePvEGame(ArrayList playerCards, SAgentInfo friendCard, int mapID)
        {
            if (!recording)
            {
                return;
            }

            InitReplayStream(playerCards);

            if (friendCard != null && friendCard.cardID != 0)
            {
                headerWriter.Write(true);
                SAgentInfoWriter.WriteStream(friendCard, headerWriter);
            }
            else
            {
                headerWriter.Write(false);
            }

            headerWriter.Write(mapID);
        }

        /// <summary>
        /// Writes the PvP header tail: the opponent count, each opponent card, then the
        /// isLostIsland flag. Unlike the other modes, it has no friend slot.
        /// </summary>
        public void CreatePvPGame(ArrayList playerCards, ArrayList OpponentItems, bool isLostIsland)
        {
            if (!recording)
            {
                return;
            }

            InitReplayStream(playerCards);

            headerWriter.Write((int)OpponentItems.Count);
            foreach (SAgentInfo info in OpponentItems)
            {
                SAgentInfoWriter.WriteStream(info, headerWriter);
            }
            headerWriter.Write(isLostIsland);
        }

        /// <summary>
        /// Parses a replay image. The stored hash is compared with the local game data hash, and a
        /// mismatch is only logged. With marker 1, the header rebuilds the game through the
        /// matching MainGame creator and ends recording; with any other marker, setup is skipped.
        /// The remaining bytes are decoded into replayMap and playing is set. Truncated data makes
        /// BinaryReader throw.
        /// </summary>
        public bool ReadReplay(byte[] _replay)
        {
            BinaryReader reader = null;
            reader = new BinaryReader(new MemoryStream(_replay));

            int cache = reader.ReadInt32();
            Log.WriteLine("Client Hash: " + cache.ToString("X"), ConsoleColor.Yellow);
            if (cache != CRC32.mergeCRC32(0, DataManager.Instance.GameDataHash))
            {
                Log.WriteLine("Hash Error! Server hash = " + CRC32.mergeCRC32(0, DataManager.Instance.GameDataHash).ToString("X"), ConsoleColor.Red);
            }
            int rndSeed = reader.ReadInt32();
            // The seed is applied before any game creation below, so the creation runs on the
            // recorded seed.
            game.ResetRandomSeed(rndSeed);
            int isHeader = reader.ReadInt32();

            if (isHeader == 1)
            {
                // Reads the header in the order InitReplayStream wrote it. Element power is read
                // into the existing array, so its length must match the recording side.
                var gameType = (MainGame.EGameStyle)reader.ReadByte();
                int cardCnt = reader.ReadInt32();
                vectorAgentInfos infos = new vectorAgentInfos();
                for (int i = 0; i < cardCnt; ++i)
                {
                    SAgentInfo info = new SAgentInfo();
                    SAgentInfoWriter.ReadStream(info, reader);
                    infos.Add(info);
                }

				for (int i = 0; i < game.elementPower.Length; ++i)
				{
					game.elementPower[i] = reader.ReadInt32();
				}
                // Each case reads the mode-specific tail written by CreatePvEGame, CreatePvPGame
                // or CreateBossGame. An unknown game type reads nothing more and creates no game.
                switch (gameType)
                {
                    case MainGame.EGameStyle.eGameStyle_PvE:
                        SAgentInfo friendInfo = null;
                        bool hasFriend = reader.ReadBoolean();
                        if (hasFriend)
                        {
                            friendInfo = new SAgentInfo();
                            SAgentInfoWriter.ReadStream(friendInfo, reader);
                        }
                        int mapid = reader.ReadInt32();
                        game.CreatePVEGame(infos, friendInfo, mapid);
                        break;
                    case MainGame.EGameStyle.eGameStyle_PvP:
                        cardCnt = reader.ReadInt32();
                        vectorAgentInfos OpponentItems = new vectorAgentInfos();
                        for (int i = 0; i < cardCnt; ++i)
                        {
                            SAgentInfo item = new SAgentInfo();
                            SAgentInfoWriter.ReadStream(item, reader);
                            OpponentItems.Add(item);
                        }

                        bool isLostIsland = reader.ReadBoolean();

                        game.CreatePVPGame(infos, OpponentItems, isLostIsland);
                        break;
                    case MainGame.EGameStyle.eGameStyle_Boss:
                        SAgentInfo friendCard = null;
                        bool hasFriendCard = reader.ReadBoolean();
                        if (hasFriendCard)
                        {
                            friendCard = new SAgentInfo();
                            SAgentInfoWriter.ReadStream(friendCard, reader);
                        }

                        int BossCardID = reader.ReadInt32();
                        long BossCurrentHealth = reader.ReadInt64();
						int BossEnhance = reader.ReadInt32();
                        game.CreateBossGame(infos, friendCard, BossCardID, BossCurrentHealth,BossEnhance);
                        break;
                    default:
                        break;
                }

                // After rebuilding, recording stops, so the record methods stop writing and
                // readFrame starts serving playback.
                recording = false;
            }

            replayMap = new Dictionary<uint, List<Frame>>();

            // Recording is still true here only when there was no header and CreateNewReplay ran
            // earlier. The remaining command bytes are copied into the current log, then the
            // position is restored so they are also parsed below. For example, a 30-byte input
            // with its 12-byte prefix copies 18 bytes.
            if (recording)
            {
                long pp = reader.BaseStream.Position;

                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    replayWriter.Write(reader.ReadByte());
                }

                reader.BaseStream.Seek(pp, SeekOrigin.Begin);
            }

            // Decodes entries until the end of the data. Each entry is a uint frame id and a type
            // byte, followed by fields that depend on the type and mirror the record methods. For
            // example, UseSkillTarget with targets 3 and 7 takes 4+1+1+4+1+2 = 13 bytes.
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                Frame frame = new Frame();
                frame.id = reader.ReadUInt32();
                frame.cType = (eContrlType)reader.ReadByte();
                switch (frame.cType)
                {
                    case eContrlType.TurnAI:
                        frame.TeamID = reader.ReadByte();
                        // Stored as 1 or 0 so Apply can test it against 0.
                        frame.intValue1 = reader.ReadBoolean() ? 1 : 0;
                        break;
                    case eContrlType.Summon:
                        frame.TeamID = reader.ReadByte();
                        frame.intValue1 = reader.ReadInt32();
                        break;
                    case eContrlType.UseSkill:
                        frame.TeamID = reader.ReadByte();
                        frame.intValue1 = reader.ReadInt32();
                        break;
                    case eContrlType.UseSkillTarget:
                        frame.TeamID = reader.ReadByte();
                        frame.intValue1 = reader.ReadInt32();
                        // The target count is one byte, so there are at most 255 targets; param is
                        // sized from it.
                        frame.intValue2 = reader.ReadByte();
                        frame.param = new int[frame.intValue2];
                        for (int i = 0; i < frame.intValue2; ++i)
                        {
                            frame.param[i] = reader.ReadByte();
                        }
                        break;
                    case eContrlType.UseSkillPosition:
                        frame.TeamID = reader.ReadByte();
                        frame.intValue1 = reader.ReadInt32();
                        break;
                    case eContrlType.UseItem:
                        // UseItem carries no payload; only its count is kept, through reviveTime.
                        reviveTime++;
                        break;
                    case eContrlType.SpecialAttack:
                        frame.TeamID = reader.ReadByte();
                        break;
                    case eContrlType.AutoFinish:
                        break;
                }
                // Several commands may share a frame id, and they keep their log order in the
                // list.
                if (!replayMap.ContainsKey(frame.id))
                {
                    replayMap[frame.id] = new List<Frame>();
                }
                replayMap[frame.id].Add(frame);
            }

            playing = true;
            reader.Close();
            return true;
        }

        /// <summary>
        /// Each record method returns without writing unless recording is on and the game has not
        /// ended. Each entry starts with game.frameId and the type byte. IDs written as bytes keep
        /// only their low 8 bits; for example, team 300 is stored as 44.
        /// </summary>
        public void recordTurnAI(int TeamID, bool _is)
        {
            if (!recording || game.gameEnd)
            {
                return;
            }
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)ReplayManager.eContrlType.TurnAI);
            replayWriter.Write((byte)TeamID);
            replayWriter.Write(_is);
            Log.WriteLine(" frameID: " + game.frameId + " Team: " + TeamID + " TurnAI", ConsoleColor.Yellow);
        }

        public void recordSummon(int teamID, int cardId)
        {
            if (!recording || game.gameEnd)
            {
                return;
            }
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)ReplayManager.eContrlType.Summon);
            replayWriter.Write((byte)teamID);
            replayWriter.Write(cardId);
            Log.WriteLine(" frameID: " + game.frameId + " Team: " + teamID + " User command: " + cardId, ConsoleColor.Yellow);
        }

        /// <summary>
        /// The agent id goes in the byte slot that ReadReplay loads into Frame.TeamID.
        /// </summary>
        public void recordUseSkill(int agentID, int skillID)
        {
            if (!recording || game.gameEnd)
            {
                return;
            }
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)ReplayManager.eContrlType.UseSkill);
            replayWriter.Write((byte)agentID);
            replayWriter.Write(skillID);
            Log.WriteLine(" frameID: " + game.frameId + " User agent: " + agentID + " UseSkill", ConsoleColor.Yellow);
        }

        /// <summary>
        /// Targets are written as a count byte followed by one byte each, matching the
        /// UseSkillTarget decoder; targetID must not be null.
        /// </summary>
        public void recordUseSkill(int agentID, int skillID, int[] targetID)
        {
            if (!recording || game.gameEnd)
            {
                return;
            }
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)ReplayManager.eContrlType.UseSkillTarget);
            replayWriter.Write((byte)agentID);
            replayWriter.Write(skillID);
            replayWriter.Write((byte)targetID.Length);
            foreach (int target in targetID)
            {
                replayWriter.Write((byte)target);
            }
            Log.WriteLine(" frameID: " + game.frameId + " User agent: " + agentID + " UseSkillTarget", ConsoleColor.Yellow);
        }

        /// <summary>
        /// Writes only the agent byte after the type.
        /// </summary>
        public void recordSpecialAttack(int agentID)
        {
            if (!recording || game.gameEnd)
            {
                return;
            }
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)ReplayManager.eContrlType.SpecialAttack);
            replayWriter.Write((byte)agentID);
            Log.WriteLine(" frameID: " + game.frameId + " User Special Attack ", ConsoleColor.Yellow);
        }

        /// <summary>
        /// Writes the type byte only; no payload follows.
        /// </summary>
        public void recordUseItem()
        {
            if (!recording || game.gameEnd)
            {
                return;
            }
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)ReplayManager.eContrlType.UseItem);
            Log.WriteLine(" frameID: " + game.frameId + " User UseItem ", ConsoleColor.Yellow);
        }

        public void recordAutoFinish()
        {
            if (!recording || game.gameEnd)
            {
                return;
            }
            replayWriter.Write(game.frameId);
            replayWriter.Write((byte)eContrlType.AutoFinish);
            Log.WriteLine(" frameID: " + game.frameId + " User Auto Finish ", ConsoleColor.Yellow);
        }

        /// <summary>
        /// Returns the commands recorded for frameID, or null while recording or when that frame
        /// has none. Callers receive the stored list itself, not a copy.
        /// </summary>
        public List<Frame> readFrame(uint frameID)
        {
            if (recording)
            {
                return null;
            }
            else if (replayMap.ContainsKey(frameID))
            {
                return replayMap[frameID];
            }
            return null;
        }

        /// <summary>
        /// Runs the commands for frameID once playback is active. TurnAI switches the team between
        /// AI and player control, Summon runs the first team command whose id equals the card id,
        /// and UseItem consumes one reviveTime. Other types are only logged here. Returns false
        /// only when no replay is loaded, and true even if the frame has no commands.
        /// </summary>
        public bool Apply(uint frameID)
        {
            if (!playing)
            {
                return false;
            }
            if (replayMap.ContainsKey(frameID))
            {
                List<Frame> cmdList = replayMap[frameID];
                foreach (Frame cmd in cmdList)
                {
                    // The team is looked up only for TurnAI and Summon, the two cases that use it;
                    // TeamID indexes game.teams directly.
                    Team team = (cmd.cType == eContrlType.TurnAI || cmd.cType == eContrlType.Summon) ? game.teams[cmd.TeamID] : null;
                    switch (cmd.cType)
                    {
                        case eContrlType.TurnAI:
                            if (cmd.intValue1 != 0)
                            {
                                team.ChangeControlType(ControlType.AI);
                            }
                            else
                            {
                                team.ChangeControlType(ControlType.Player);
                            }
                            break;
                        case eContrlType.Summon:
                            // Stops after the first match; if no command id matches, nothing
                            // happens.
                            foreach (CommandBase item in team.commands)
                            {
                                if (item.id == cmd.intValue1)
                                {
                                    item.Do();
                                    break;//do once
                                }
                            }

                            break;
                        case eContrlType.UseItem:
                            if (reviveTime > 0)
                            {
                                reviveTime--;
                            }
                            break;
                        case eContrlType.AutoFinish:
                            break;
                    }
                    Log.WriteLine(" frameID: " + frameID + " User " + cmd.cType.ToString(), ConsoleColor.Yellow);
                }
            }

            return true;
        }
    }
}
