public static class RecordCalc
{
	//----< 타수 >----//
	/// <summary>
	/// 타수 = 타석 - 희생타 - 볼넷 - 사구
	/// </summary>
	/// <param name="bat">타석</param>
	/// <param name="sacrificeHit">희생타</param>
	/// <param name="balls">볼넷</param>
	/// <param name="ballD">사구</param>
	/// <returns></returns>
	public static int
		AB (int bat, int sacrificeHit, int balls, int ballD) {
		int value = bat - sacrificeHit - balls - ballD;
		return ((0 <= value) ? value : 0);
	}

	/// <summary>
	/// 안타 = 1루타 + 2루타 + 3루타 + 홈런
	/// </summary>
	/// <param name="hit1"></param>
	/// <param name="hit2"></param>
	/// <param name="hit3"></param>
	/// <param name="hr"></param>
	/// <returns></returns>
	public static int
		HIT (int hit1, int hit2, int hit3, int hr) {
		return hit1 + hit2 + hit3 + hr;
	}
	/// <summary>
	/// 타율 = 안타 / 타수
	/// </summary>
	/// <param name="hit"></param>
	/// <param name="ab"></param>
	/// <returns></returns>
	public static float
		AVG (int hit, int ab) {
		float value = (float)hit / (float)ab;
		if (float.IsNaN(value) || float.IsInfinity(value)) { // IsNAN == Not a Number, IsInfinity == 무한대
			return 0f;
		}
		return value;
	}
	/// <summary>
	/// 타율 = 안타 / (타석 - 희생타 - 볼넷 - 사구)
	/// </summary>
	public static float
		AVG (
		int bat, int sacrificeHit, int balls, int ballD,		// 타자용 타석 매개변수
		int hit1, int hit2, int hit3, int hr					// 투수용 피안타 매개변수
		) {
		int ab = AB(bat, sacrificeHit, balls, ballD);
		int hit = HIT(hit1, hit2, hit3, hr);
		return AVG(hit, ab);
	}

	/// <summary>
	/// 출루율 = 출루 / (타수 + 출루 + 희생타) if (출루 == 안타 + 볼넷 + 사구)
	/// </summary>
	/// <param name="hit">안타, 출루</param>
	/// <param name="ab"></param>
	/// <param name="balls">볼넷</param>
	/// <param name="ballD">사구</param>
	/// <param name="sacrificeHit">희생타</param>
	/// <returns></returns>
	public static float
		OBP (int hit, int ab, int balls, int ballD, int sacrificeHit) {
		int 출루 = hit + balls + ballD;
		int 출루가될만한모든기회들 = ab + balls + ballD + sacrificeHit;
		float value = (float)출루 / (float)출루가될만한모든기회들;
		if (float.IsNaN(value)) { return 0f; }
		return value;
	}
	/// <summary>
	/// 출루율 = 출루 / (타수 + 출루 + 희생타) if (출루 == 안타 + 볼넷 + 사구)
	/// </summary>
	/// <param name="bat">타석</param>
	/// <param name="sacrificeHit">희생타</param>
	/// <param name="balls">볼넷</param>
	/// <param name="ballD">사구</param>
	/// <param name="hit1"></param>
	/// <param name="hit2"></param>
	/// <param name="hit3"></param>
	/// <param name="hr"></param>
	/// <returns></returns>
	public static float
		OBP (
		int bat, int sacrificeHit, int balls, int ballD,		// 타자용 타석 매개변수
		int hit1, int hit2, int hit3, int hr					// 투수용 피안타 매개변수
		) {
		int ab = AB(bat, sacrificeHit, balls, ballD);
		int hit = HIT(hit1, hit2, hit3, hr);
		return OBP(hit, ab, balls, ballD, sacrificeHit);
	}

	/// <summary>
	/// 장타율 = (1루타 + 2루타*2 + 3루타*3 + 홈런*4) / 타수
	/// </summary>
	/// <param name="hit"></param>
	/// <param name="ab"></param>
	/// <param name="hit2"></param>
	/// <param name="hit3"></param>
	/// <param name="hr"></param>
	/// <returns></returns>
	public static float
		SLG (int hit, int ab, int hit2, int hit3, int hr) {
		int 타수당총베이스 = hit - hit2 - hit3 - hr; // 음... 총 안타 수에서 2루타 한 번할 때마다 2베이스임을 보정시켜주자.
		타수당총베이스 += hit2 * 2; // 참고로 hit2는 2루타 칠 때마다 기록되는 값
		타수당총베이스 += hit3 * 3;
		타수당총베이스 += hr * 4;
		float value = (float)타수당총베이스 / (float)ab;
		if (float.IsNaN(value)) { return 0f; }
		return value;
	}
	/// <summary>
	/// 장타율 = ((1루타 + 2루타*2 + 3루타*3 + 홈런*4) / 타수
	/// </summary>
	/// <param name="bat"></param>
	/// <param name="sacrificeHit"></param>
	/// <param name="balls"></param>
	/// <param name="ballD"></param>
	/// <param name="hit1"></param>
	/// <param name="hit2"></param>
	/// <param name="hit3"></param>
	/// <param name="hr"></param>
	/// <returns></returns>
	public static float
		SLG (
		int bat, int sacrificeHit, int balls, int ballD,		// 타자용 타석 매개변수
		int hit1, int hit2, int hit3, int hr					// 투수용 피안타 매개변수
		) {
		int ab = AB(bat, sacrificeHit, balls, ballD);
		int hit = HIT(hit1, hit2, hit3, hr);
		return SLG(hit, ab, hit2, hit3, hr);
	}

	/// <summary>
	/// 출루율(OBP) + 장타율(SLG)
	/// </summary>
	/// <param name="_OBP"></param>
	/// <param name="_SLG"></param>
	/// <returns></returns>
	public static float
		OPS (float _OBP, float _SLG) {
		return _OBP + _SLG;
	}

	/// <summary>
	/// 출루율(OBP) + 장타율(SLG)
	/// </summary>
	/// <param name="bat"></param>
	/// <param name="sacrificeHit"></param>
	/// <param name="balls"></param>
	/// <param name="ballD"></param>
	/// <param name="hit1"></param>
	/// <param name="hit2"></param>
	/// <param name="hit3"></param>
	/// <param name="hr"></param>
	/// <returns></returns>
	public static float
		OPS (
		int bat, int sacrificeHit, int balls, int ballD,		// 타자용 타석 매개변수
		int hit1, int hit2, int hit3, int hr					// 투수용 피안타 매개변수
		) {
		float _OBP = OBP(bat, sacrificeHit, balls, ballD, hit1, hit2, hit3, hr);
		float _SLG = SLG(bat, sacrificeHit, balls, ballD, hit1, hit2, hit3, hr);

		return OPS(_OBP, _SLG);
	}

	//--------------------------------//



	/// <summary>
	/// 이닝 string 반환
	/// </summary>
	/// <param name="outs"></param>
	/// <returns></returns>
	public static string
		InningString (int outs) {
		int resultInning = outs / 3;
		int resultBall = outs % 3;

		if (resultBall == 0) { return resultInning.ToString(); }

		if (0 < resultInning) {
			return string.Format("{0} {1}/3", resultInning.ToString(), resultBall.ToString());
		}
		return string.Format("{0}/3", resultBall.ToString());
	}
	/// <summary>
	/// 이닝 계산
	/// </summary>
	/// <param name="outs"></param>
	/// <returns></returns>
	public static float
		Inning (int outs) {
		float inning = (float)(outs) / 3;
		if (float.IsNaN(inning)) { return 0f; }
		return inning;
	}

	/// <summary>
	/// Base on Balls
	/// </summary>
	/// <param name="balls"></param>
	/// <param name="ballD"></param>
	/// <returns></returns>
	public static ushort
		BSD (int balls, int ballD) {
		return (ushort)(balls + ballD);
	}

	/// <summary>
	/// 평균자책점 = 자책점 * 27 / 아웃 수
	/// </summary>
	/// <param name="games"></param>
	/// <param name="pruns"></param>
	/// <param name="outs"></param>
	/// <returns></returns>
	public static float
		ERA (int games, int pruns, int outs) {
		if (outs == 0) {
			return (0 < pruns && 0 < games) ? 99.99f : 0f;
		}
		float value = 27f * pruns / outs;
		if (float.IsInfinity(value)) {
			return 99.99f;
		}
		if (float.IsNaN(value)) {
			return (0 < games) ? 99.99f : 0f;
		}
		return value;
	}

	/// <summary>
	/// 피안타율 = 피안타 / 상대타자
	/// </summary>
	/// <param name="phit"></param>
	/// <param name="opponentBat"></param>
	/// <returns></returns>
	public static float
		OBA (int phit, int opponentBat) {
		if (opponentBat == 0) { return 0f; }
		float value = (float)phit / (float)opponentBat; ;
		if (float.IsNaN(value)) { return 0f; }
		return value;
	}

	/// <summary>
	/// Walks plus hits per inning pitched
	/// </summary>
	/// <param name="games"></param>
	/// <param name="balls"></param>
	/// <param name="phit"></param>
	/// <param name="inning"></param>
	/// <returns></returns>
	public static float
		WHIP (int games, int balls, int phit, float inning) {
		if (inning == 0) { return 0f; }
		float value = (balls + phit) / inning;
		if (float.IsInfinity(value)) {
			return 99.99f;
		}
		if (float.IsNaN(value)) {
			return (0 < games) ? 99.99f : 0f;
		}
		return value;
	}
	/// <summary>
	/// Calculates the winning percentage.
	/// </summary>
	/// <param name="win"></param>
	/// <param name="lose"></param>
	/// <returns></returns>
	public static float
		WinRate (int win, int lose) {
		if (win == 0) { return 0f; }
		float value = (float)win / (float)(win + lose);
		return value;
	}
	/// <summary>
	/// 9이닝 삼진 비율
	/// </summary>
	/// <param name="so"></param>
	/// <param name="outs"></param>
	/// <returns></returns>
	public static float
		Kp9 (int so, int outs) {
		if ((so == 0) || (outs == 0)) {
			return 0f;
		}
		float value = ((float)so / (float)outs) * 3 * 9;
		return value;
	}
	/// <summary>
	/// 9이닝 볼넷 비율
	/// </summary>
	/// <param name="bb"></param>
	/// <param name="outs"></param>
	/// <returns></returns>
	public static float
		BBp9 (int bb, int outs) {
		if ((bb == 0) || (outs == 0)) {
			return 0f;
		}
		float value = ((float)bb / (float)outs) * 3 * 9;
		return value;
	}
	/// <summary>
	/// 볼넷/삼진 비율
	/// </summary>
	/// <param name="bb"></param>
	/// <param name="so"></param>
	/// <returns></returns>
	public static float
		BBpK (int bb, int so) {
		if ((bb == 0) || (so == 0)) {
			return 0f;
		}
		float value = ((float)bb / (float)so) * 1;
		return value;
	}
}
