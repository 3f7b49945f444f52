using System;
using System.Collections.Generic;

// 선수 카드: 테이블 데이터(PlayerData)에 카드 고유값(UID), 라인업 위치, 컨디션, 체력,
// 능력치 묶음(테이블 + 훈련/특성/게임 중 추가치)과 마이클럽 정보를 더한 것.
public class PlayerBase
{
	// playerStatus 의 키. MyClub.PlayerStatus (HeadCoach … Attribute) 와 같은 키 공간을 쓰므로 그 뒤에 둔다.
	public enum Status
	{
		Table = (int)MyClub.PlayerStatus.Max,	//!< 테이블 기본 능력치
		AddInGame,							//!< 게임 중 추가치
	}

	// 능력치 묶음: 키(Status / MyClub.PlayerStatus 를 int 로) 마다 StatUnit 하나, 켜진 키는 statusFlag 에.
	public class StatusList
	{
		private Dictionary<int, StatUnit> dicStat = new Dictionary<int, StatUnit>();

		public Bit32Flag statusFlag { get; private set; }

		public StatusList()
		{
			statusFlag = new Bit32Flag();
		}

		//!< 키의 StatUnit (없으면 빈 것을 만든다)
		public StatUnit this[int key]
		{
			get
			{
				StatUnit unit;
				if (false == dicStat.TryGetValue(key, out unit))
				{
					unit = StatUnit.Build();
					dicStat.Add(key, unit);
				}
				return unit;
			}
		}

		public StatUnit this[Enum key] { get { return this[Convert.ToInt32(key)]; } }

		//!< 키를 만들고 켜거나 끈다
		public void Add(int key, bool isActive)
		{
			StatUnit unit = this[key];
			if (isActive)
				statusFlag.Active(key);
			else
				statusFlag.Inactive(key);
		}

		public void Add(Enum key, bool isActive)
		{
			Add(Convert.ToInt32(key), isActive);
		}

		//!< 키의 StatUnit 을 넣는다 (켜짐)
		public void Set(int key, StatUnit unit)
		{
			dicStat[key] = unit;
			statusFlag.Active(key);
		}

		public bool Contains(int key)
		{
			return dicStat.ContainsKey(key);
		}

		//!< 키의 추가치를 0 으로
		public void Clear(int key)
		{
			StatUnit unit;
			if (dicStat.TryGetValue(key, out unit))
				unit.Reset();
		}

		//!< flag 에서 켜진 묶음들의 세부 능력치 합
		public int GetStat(PlayerDetailStat type, Bit32Flag flag)
		{
			int sum = 0;
			foreach (var pair in dicStat)
			{
				if (flag != null && false == flag.IsActive(pair.Key))
					continue;
				int value = pair.Value.Get(type);
				if (0 < value)
					sum += value;
			}
			return sum;
		}

		//!< flag 에서 켜진 묶음들의 주요 능력치 (세부 능력치 두 개의 평균)
		public int GetStat(PlayerStat type, Bit32Flag flag)
		{
			if (type < 0 || PlayerStat.Max <= type)
				return 0;
			int index = (int)type * 2;
			return UnityEngine.Mathf.RoundToInt((GetStat((PlayerDetailStat)index, flag) + GetStat((PlayerDetailStat)(index + 1), flag)) * 0.5f);
		}

		//!< 구종 능력치 합
		public int GetPitchStat(int pitchTID, PitchStatType type, Bit32Flag flag)
		{
			int sum = 0;
			foreach (var pair in dicStat)
			{
				if (flag != null && false == flag.IsActive(pair.Key))
					continue;
				PlayerPitchStat[] pitchStats = pair.Value.pitchStats;
				for (int i = 0; i < pitchStats.Length; i++)
				{
					if (pitchStats[i].pitchTID == pitchTID)
						sum += pitchStats[i].stats[(int)type];
				}
			}
			return sum;
		}

		//!< 타자 오버롤: 수비, 송구, 컨택, 파워, 선구안, 주루의 평균
		public int GetBatterOverall(Bit32Flag flag)
		{
			int sum = GetStat(PlayerStat.D_Defense, flag) + GetStat(PlayerStat.D_Throw, flag)
				+ GetStat(PlayerStat.B_Contact, flag) + GetStat(PlayerStat.B_Power, flag)
				+ GetStat(PlayerStat.B_BattingEye, flag) + GetStat(PlayerStat.R_Sense, flag);
			return UnityEngine.Mathf.RoundToInt(sum / 6f);
		}

		//!< 투수 오버롤: 구위, 멘탈, 제구, 체력의 평균
		public int GetPitcherOverall(Bit32Flag flag)
		{
			int sum = GetStat(PlayerStat.P_BallPower, flag) + GetStat(PlayerStat.P_Mental, flag)
				+ GetStat(PlayerStat.P_Control, flag) + GetStat(PlayerStat.P_Stamina, flag);
			return UnityEngine.Mathf.RoundToInt(sum / 4f);
		}
	}

	// 컨디션: 서버가 준 컨디션 TID 와 갱신 요일
	public class Condition
	{
		public int conditionTID { get; private set; }		//!< 컨디션 TID
		public int regenDayOfWeek { get; private set; }	//!< 갱신 요일 (0 : 매일)
		public DayOfWeek today { get; private set; }		//!< 마지막으로 갱신한 요일

		public void Set(int conditionTID, int regenDayOfWeek, int today)
		{
			this.conditionTID = conditionTID;
			this.regenDayOfWeek = regenDayOfWeek;
			this.today = (DayOfWeek)today;
		}

		//!< 요일이 바뀌었으면 오늘로 갱신
		public void Refresh(int regenDayOfWeek, int today)
		{
			this.regenDayOfWeek = regenDayOfWeek;
			this.today = (DayOfWeek)today;
		}

		public override string ToString()
		{
			return conditionTID.ToString();
		}
	}

	// 선수 실제 기록 (PlayerBaseRecord 순서)
	public class BaseRecord
	{
		public float[] baseRecord = new float[(int)PlayerBaseRecord.BaseRecordMax];
	}

	public PlayerBase(int cardUID, PlayerData data)
	{
		this.cardUID = cardUID;
		batterPosition = PlayerPosition.Max;
		pitcherPosition = PlayerPosition.Max;
		batterIndex = -1;
		pitcherIndex = -1;
		rosterNO = (int)RosterType.Max;
		conditionState = ConditionState.Normal;
		condition = new Condition();
		playerStatus = new StatusList();
		playerBaseRecord = new BaseRecord();
		SetData(data);
	}

	#region Table

	public PlayerData playerData { get; private set; }

	public int cardTID { get { return playerData.cardTID; } }
	public int playerTID { get { return playerData.playerTID; } }
	public int cardKindTID { get { return playerData.cardKindTID; } }
	public int teamGroupTID { get { return playerData.teamGroupTID; } }
	public int year { get { return playerData.year; } }
	public string name { get { return playerData.name; } }

	//!< 원래 포지션
	public PlayerPosition mainPosition { get { return (PlayerPosition)playerData.mainposition; } }

	//!< 투수 카드 (SP, RP, CP, P)
	public bool isPitcher
	{
		get
		{
			PlayerPosition pos = mainPosition;
			return pos == PlayerPosition.P || pos == PlayerPosition.SP || pos == PlayerPosition.RP || pos == PlayerPosition.CP;
		}
	}

	public bool isLeftThrowHand { get { return 1 == playerData.throwhand; } }

	public PlayerHand batterHand { get { return (PlayerHand)(Clamp(playerData.throwhand, 0, 1) * 3 + Clamp(playerData.hithand, 0, 2)); } }

	//!< 투구 폼: 테이블에 폼 열이 없어 오버핸드
	public PlayerPitcherHand pitcherHand { get { return isLeftThrowHand ? PlayerPitcherHand.L_Over : PlayerPitcherHand.R_Over; } }

	//!< 특성 (PlayerData.tendency 의 TID 중 있는 것)
	public PlayerDefineTendencyData[] playerTendency { get; private set; }

	#endregion

	#region Card

	public int cardUID { get; set; }
	public bool isLock { get; set; }				//!< 보호 카드
	public int rosterNO { get; set; }				//!< 있는 곳 (RosterType)
	public int useStamina { get; set; }				//!< 사용한 체력
	public int fatigue { get; set; }				//!< 피로도
	public LeagueInfo leagueInfo { get; set; }		//!< 리그 계약 정보

	#endregion

	#region Lineup

	public PlayerPosition batterPosition { get; set; }
	public int batterIndex { get; set; }
	public PlayerPosition pitcherPosition { get; set; }
	public int pitcherIndex { get; set; }

	//!< 라인업 포지션 (투수 카드는 투수 포지션)
	public PlayerPosition position { get { return isPitcher ? pitcherPosition : batterPosition; } }

	//!< 라인업 순번 (투수 카드는 투수 순번)
	public int slotIndex { get { return isPitcher ? pitcherIndex : batterIndex; } }

	public void SetPosition(PlayerPosition pos)
	{
		if (isPitcher)
			pitcherPosition = pos;
		else
			batterPosition = pos;
	}

	public void SetIndex(int index)
	{
		if (isPitcher)
			pitcherIndex = index;
		else
			batterIndex = index;
	}

	#endregion

	#region Condition

	public ConditionState conditionState { get; private set; }
	public Condition condition { get; private set; }

	public void SetCondition(ConditionState state)
	{
		conditionState = (state < 0 || ConditionState.Max <= state) ? ConditionState.Normal : state;
	}

	//!< 서버 컨디션 적용: TID 가 ConditionState 값이면 그 상태, 아니면 보통
	public void ApplyCondition(int conditionTID, int regenDayOfWeek, int today)
	{
		condition.Set(conditionTID, regenDayOfWeek, today);
		SetCondition((0 <= conditionTID && conditionTID < (int)ConditionState.Max) ? (ConditionState)conditionTID : ConditionState.Normal);
	}

	#endregion

	#region Stat

	public StatusList playerStatus { get; private set; }

	//!< 오버롤 (켜진 능력치 묶음 전체)
	public int overall
	{
		get { return isPitcher ? playerStatus.GetPitcherOverall(playerStatus.statusFlag) : playerStatus.GetBatterOverall(playerStatus.statusFlag); }
	}

	public int GetStat(PlayerDetailStat type)
	{
		return playerStatus.GetStat(type, playerStatus.statusFlag);
	}

	//!< flag 에서 켜진 묶음만의 세부 능력치
	public int GetStat(PlayerDetailStat type, Bit32Flag flag)
	{
		return playerStatus.GetStat(type, flag);
	}

	public int GetStat(PlayerStat type)
	{
		return playerStatus.GetStat(type, playerStatus.statusFlag);
	}

	//!< 포지션 적성 (PlayerPositionTBL, 주 포지션 / 지명타자는 100)
	public int GetPositionStat(PlayerPosition pos)
	{
		if (pos == mainPosition || pos == PlayerPosition.DH)
			return 100;
		if (pos == PlayerPosition.P)
			return isPitcher ? 100 : 0;
		PlayerPositionData data = PlayerPositionTBL.GetData(cardTID);
		if (data == null || (int)pos < 0 || data.position.Length <= (int)pos)
			return 0;
		return data.position[(int)pos];
	}

	public int GetPitchTID(PitchType type)
	{
		PlayerPitchStat[] pitchStats = tableStat.pitchStats;
		return (type < 0 || pitchStats.Length <= (int)type) ? 0 : pitchStats[(int)type].pitchTID;
	}

	//!< 구종 TID 의 슬롯 (없으면 Max)
	public PitchType GetPitchType(int pitchTID)
	{
		PlayerPitchStat[] pitchStats = tableStat.pitchStats;
		for (int i = 0; i < pitchStats.Length; i++)
		{
			if (0 < pitchTID && pitchStats[i].pitchTID == pitchTID)
				return (PitchType)i;
		}
		return PitchType.Max;
	}

	public int GetPitchStat(int pitchTID, PitchStatType type)
	{
		return playerStatus.GetPitchStat(pitchTID, type, playerStatus.statusFlag);
	}

	private StatUnit tableStat { get { return playerStatus[(int)Status.Table]; } }

	#endregion

	#region MyClub

	public MyClubInfo myClubInfo { get; private set; }

	public bool IsValidMyClubInfo { get { return null != myClubInfo; } }

	public StatUnit myClubTrainingStatus { get { return playerStatus[(int)MyClub.PlayerStatus.Training]; } }
	public StatUnit myClubAttributeStatus { get { return playerStatus[(int)MyClub.PlayerStatus.Attribute]; } }

	public void MyClubInfoInit()
	{
		myClubInfo = new MyClubInfo(cardTID, cardKindTID);
	}

	//!< 마이클럽 추가치 더하기
	public void MyClubAddStat(MyClub.PlayerStatus type, StatUnit addStat)
	{
		if (null == addStat)
			return;
		playerStatus.Add((int)type, true);
		playerStatus[(int)type].AddTo(addStat);
	}

	public void MyClubClearAddStat(MyClub.PlayerStatus type)
	{
		playerStatus.Clear((int)type);
	}

	//!< 카드 업그레이드: 새 카드 TID 의 테이블 데이터로 바꾼다
	public void SetPlayerData(int newCardTID)
	{
		PlayerData data = PlayerTBL.GetData(newCardTID);
		if (null == data)
			return;
		SetData(data);
		if (null != myClubInfo)
			myClubInfo.OnUpgrade(cardTID, cardKindTID);
	}

	#endregion

	#region Record

	public BaseRecord playerBaseRecord { get; private set; }

	private RealRecord mRealRecord;
	public RealRecord realRecord
	{
		get
		{
			if (null == mRealRecord)
				mRealRecord = new RealRecord(this);
			return mRealRecord;
		}
	}

	#endregion

	public PlayerBase Clone()
	{
		PlayerBase clone = (PlayerBase)MemberwiseClone();
		clone.playerData = playerData.Clone();
		clone.condition = new Condition();
		clone.condition.Set(condition.conditionTID, condition.regenDayOfWeek, (int)condition.today);
		clone.playerStatus = new StatusList();
		for (int key = 0; key < 32; key++)
		{
			if (false == playerStatus.Contains(key))
				continue;
			StatUnit unit = StatUnit.Build();
			unit.AddTo(playerStatus[key]);
			clone.playerStatus.Set(key, unit);
			if (false == playerStatus.statusFlag.IsActive(key))
				clone.playerStatus.Add(key, false);
		}
		clone.mRealRecord = null;
		return clone;
	}

	private void SetData(PlayerData data)
	{
		playerData = data;

		// 테이블 능력치: 세부 능력치 (주요 능력치는 StatUnit 이 계산) 와 구종 TID
		StatUnit table = StatUnit.Build(data.cardTID) ?? StatUnit.Build();
		PlayerStatData statData = PlayerStatTBL.GetData(data.cardTID);
		if (null != statData)
		{
			for (int i = 0; i < statData.detailStats.Length && i < (int)PlayerDetailStat.Max; i++)
				table.Set((PlayerDetailStat)i, statData.detailStats[i]);
		}
		playerStatus.Set((int)Status.Table, table);

		List<PlayerDefineTendencyData> tendencies = new List<PlayerDefineTendencyData>();
		for (int i = 0; i < data.tendency.Length; i++)
		{
			if (data.tendency[i] <= 0)
				continue;
			PlayerDefineTendencyData tendency = PlayerDefineTendencyTBL.GetData(data.tendency[i]);
			if (null != tendency)
				tendencies.Add(tendency);
		}
		playerTendency = tendencies.ToArray();
	}

	private static int Clamp(int value, int min, int max)
	{
		return value < min ? min : (max < value ? max : value);
	}
}
