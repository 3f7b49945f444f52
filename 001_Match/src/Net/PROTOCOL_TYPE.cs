/*
 * Gives every message kind that passes between client and server a fixed integer code, all as
 * members of one enum. Each feature area starts at an explicit base: 1000, 7000, then every
 * hundred from 7200 to 8400, then 9000. Each member without an initializer takes the previous
 * member's value plus one, so a code's number is its block's base plus its position in the block.
 * Each R_ member is directly followed by its A_ partner, and lone E_ and N_ members sit between
 * the pairs. PROTOCOL_BEGIN, PROTOCOL_GAMESERVER_BEGIN and PROTOCOL_END share this numbering at
 * 1000, 7000 and 7943.
 */
namespace Net
{
/// <summary>
/// No underlying type is given, so the enum is backed by int; the highest value here, 9001, fits
/// easily. C# accepts two members with the same value without any error or warning. The gaps
/// between the section bases are therefore the only thing that keeps one block from running into
/// the next. Because both sides exchange these numbers, inserting, removing or reordering a member
/// shifts every later implicit value in its block, and both sides must then agree on the new
/// values.
/// </summary>
public enum PROTOCOL_TYPE
{
    /// <summary>
    /// 1000 is the lowest value in the enum. The connect pair takes 1001 and 1002, and the next
    /// explicit base leaves 1003 through 6999 unused.
    /// </summary>
    PROTOCOL_BEGIN = 1000,

    R_USER_CONNECT,                                     ///<-- request  : 접속 시작<=
    /// <summary>
    /// A_USER_CONNECT = 1002 is the last member below 7000, so the connect pair is set well apart,
    /// by number, from every code that follows.
    /// </summary>
    A_USER_CONNECT,                                     ///<-- allow    : 접속 시작=>


    /// <summary>
    /// 7000 restarts the count for the account block: R_ACCOUNT_LOGIN gets 7001, and the block ends
    /// with N_ACCOUNT_INGAME_QUIT at 7038. The block can take 161 more members, 7039 to 7199,
    /// before one would reach 7200 and share a value with R_QUICKMATCH_INFO.
    /// </summary>
    PROTOCOL_GAMESERVER_BEGIN = 7000,

    //--------------------------------------------------------------------
    // hidden ---------> account section <--------

    R_ACCOUNT_LOGIN,                                    ///<-- request  : 계정 로그인<=
    /// <summary>
    /// 7002. A request and its answer always sit on consecutive values, but whether the request is
    /// odd or even depends on how many lone members come before it. E_ACCOUNT_LOGOUT at 7003 moves
    /// R_ACCOUNT_NAMECHECK to the even 7004, so parity says nothing about direction.
    /// </summary>
    A_ACCOUNT_LOGIN,                                    ///<-- allow    : 계정 로그인=>
    E_ACCOUNT_LOGOUT,                                   ///<-- event    : =>
    R_ACCOUNT_NAMECHECK,                                ///<-- request  : 계정명 변경<=
    A_ACCOUNT_NAMECHECK,                                ///<-- allow    : 계정명 변경=>
    R_ACCOUNT_CREATE,                                   ///<-- request  : 계정생성<=
    A_ACCOUNT_CREATE,                                   ///<-- allow    : 계정생성=>
    /// <summary>
    /// E_LOAD_GAMEINFO = 7008 and E_LOAD_ITEMINFO = 7009 have no R_ partner. A member inserted
    /// anywhere above them moves both of them and every account value after them.
    /// </summary>
    E_LOAD_GAMEINFO,                                    ///<-- event    : => 게임정보
    E_LOAD_ITEMINFO,                                    ///<-- event    : => 아이템정보

    /// <summary>
    /// The play-board pairs come in the order MyClub 7010/7011, QuickMatch 7012/7013 and League
    /// 7014/7015. The mastery pair is not placed beside them; it comes after the play-pattern
    /// pairs, at 7022/7023.
    /// </summary>
    R_ACCOUNT_PLAYBOARD_MYCLUB,                         ///<-- request  : MyClub플레이보드<=
    A_ACCOUNT_PLAYBOARD_MYCLUB,                         ///<-- allow    : MyClub플레이보드=>
    R_ACCOUNT_PLAYBOARD_QUICKMATCH,                     ///<-- request  : QuickMatch플레이보드<=
    A_ACCOUNT_PLAYBOARD_QUICKMATCH,                     ///<-- allow    : QuickMatch플레이보드=>
    R_ACCOUNT_PLAYBOARD_LEAGUE,                         ///<-- request  : League플레이보드<=
    A_ACCOUNT_PLAYBOARD_LEAGUE,                         ///<-- allow    : League플레이보드=>

    /// <summary>
    /// The play-pattern pairs take 7016 through 7021 in the same MyClub, QuickMatch, League order
    /// as the play-board pairs. For these three modes each pattern code is its board code plus 6,
    /// for example 7010 to 7016 and 7014 to 7020.
    /// </summary>
    R_ACCOUNT_PLAYPATTERN_MYCLUB,                       ///<-- request  : MyClub 타격폼 <=
    A_ACCOUNT_PLAYPATTERN_MYCLUB,                       ///<-- allow    : MyClub 타격폼 =>
    R_ACCOUNT_PLAYPATTERN_QUICKMATCH,                   ///<-- request  : QuickMatch 타격폼 <=
    A_ACCOUNT_PLAYPATTERN_QUICKMATCH,                   ///<-- allow    : QuickMatch 타격폼  =>

    R_ACCOUNT_PLAYPATTERN_LEAGUE,                       ///<-- request  : League 타격폼 <=
    A_ACCOUNT_PLAYPATTERN_LEAGUE,                       ///<-- allow    : League 타격폼  =>

    /// <summary>
    /// Mastery has a play-board pair but no play-pattern pair, so the plus-6 relation above does
    /// not reach it: 7022 plus 6 is 7028, which belongs to N_GAMENOTI_UPDATE.
    /// </summary>
    R_ACCOUNT_PLAYBOARD_MASTERY,                        ///<-- request : Mastery 플레이보드 <=
    A_ACCOUNT_PLAYBOARD_MASTERY,                        ///<-- allow   : Mastery 플레이보드 =>

    /// <summary>
    /// R_ACCOUNT_GAMEINFO = 7024 and A_ACCOUNT_GAMEINFO = 7025 are distinct from E_LOAD_GAMEINFO at
    /// 7008. Code that switches on one of these values does not match the others.
    /// </summary>
    R_ACCOUNT_GAMEINFO,                                 ///<-- request  : 게임정보<=
    A_ACCOUNT_GAMEINFO,                                 ///<-- allow    : 게임정보=>
    /// <summary>
    /// E_BROADCAST_MESSAGE = 7026 and E_BROADCAST_NOTICE = 7027 are lone members with no request
    /// partner in this enum.
    /// </summary>
    E_BROADCAST_MESSAGE,
    E_BROADCAST_NOTICE,
    /// <summary>
    /// N_GAMENOTI_UPDATE = 7028 and E_GAMENOTI_UPDATE = 7029 share a suffix but are separate values
    /// one apart.
    /// </summary>
    N_GAMENOTI_UPDATE,                                  ///<-- n_noti(n_notice) : 서버에서 클라이언트로 갱신 필요 (유저 데이터)<=
    E_GAMENOTI_UPDATE,
    /// <summary>
    /// The name change pair at 7030/7031 is numbered apart from the name check at 7004/7005 and
    /// from account creation at 7006/7007.
    /// </summary>
    R_ACCOUNT_CHANGE_NAME,
    A_ACCOUNT_CHANGE_NAME,
    /// <summary>
    /// Skin equip takes 7032/7033 and emblem equip 7034/7035. The two notifications after them list
    /// emblem (7036) before skin (7037), the reverse of the equip order, so pairing them up by
    /// position gives the wrong match.
    /// </summary>
    R_ACCOUNT_EQUIP_SKIN,                               ///<-- request  : 스킨 장착 <=
    A_ACCOUNT_EQUIP_SKIN,                               ///<-- allow    : 스킨 장착 =>
    R_ACCOUNT_EQUIP_EMBLEM,                             ///<-- request  : 엠블럼 장착 <=
    A_ACCOUNT_EQUIP_EMBLEM,                             ///<-- allow    : 엠블럼 장착 =>
    N_ACCOUNT_ENTER_EMBLEM,                             ///<-- notify   : Enter Emblem list =>
    N_ACCOUNT_ENTER_SKIN,                               ///<-- notify   : Enter Skin list =>

    /// <summary>
    /// N_ACCOUNT_INGAME_QUIT = 7038 is the last account value. New account members placed after it
    /// leave every existing account number where it is.
    /// </summary>
    N_ACCOUNT_INGAME_QUIT,          /// form out


    //--------------------------------------------------------------------
    // quick_match ---------> quick_match section <--------
    ///<--------------------------------------------------
    R_QUICKMATCH_INFO = 7200,                           ///<-- request  : QuickMatch 정보<=
    /// <summary>
    /// 7201. The explicit 7200 on the request above resets the count, so quick-match codes run from
    /// 7200 to A_QUICKMATCH_STATISTICS at 7231. That leaves 68 spare values before the mail base at
    /// 7300.
    /// </summary>
    A_QUICKMATCH_INFO,                                  ///<-- allow    : QuickMatch 정보=>
    R_QUICKMATCH_MAININFO,                              ///<-- request  : QuickMatch 메인정보<=
    A_QUICKMATCH_MAININFO,                              ///<-- allow    : QuickMatch 메인정보=>
    
    /// <summary>
    /// The favourite-team add pair is 7204/7205 and the remove pair is 7206/7207, so each remove
    /// code is its add code plus 2.
    /// </summary>
    R_QUICKMATCH_FAVORITTEAM_ADD,                       ///<-- request  : 즐겨찾기팀 등록<=
    A_QUICKMATCH_FAVORITTEAM_ADD,                       ///<-- allow    : 즐겨찾기팀 등록=>
    R_QUICKMATCH_FAVORITTEAM_REMOVE,                    ///<-- request  : 즐겨찾기팀 제거<=
    A_QUICKMATCH_FAVORITTEAM_REMOVE,                    ///<-- allow    : 즐겨찾기팀 제거=>

    /// <summary>
    /// The random-queue join takes 7208/7209 and the cancel 7210/7211. E_QUICKMATCH_RAMDOM_Q_CANCEL
    /// at 7212 is a separate value from the cancel answer at 7211, and E_MATCH_MATCHING at 7213 is
    /// numbered inside this block even though it has no quick-match prefix.
    /// </summary>
    R_QUICKMATCH_RANDOM_Q_JOIN,                         ///<-- request  : QuickMatch 랜덤매치 큐잉 등록<=
    A_QUICKMATCH_RANDOM_Q_JOIN,                         ///<-- allow    : QuickMatch 랜덤매치 큐잉 등록=>
    R_QUICKMATCH_RANDOM_Q_CANCEL,                       ///<-- request  : QuickMatch 랜덤매치 큐잉 등록 취소<=
    A_QUICKMATCH_RANDOM_Q_CANCEL,                       ///<-- allow    : QuickMatch 랜덤매치 큐잉 등록 취소=>
    E_QUICKMATCH_RAMDOM_Q_CANCEL,                       ///<-- event    : QuickMatch 랜덤매치 큐잉 취소=>
    E_MATCH_MATCHING,                                   ///<-- event    : QuickMatch 랜덤매치 상대를 찾았을 때 이벤트 시작=>

    /// <summary>
    /// The practice-match codes come in triplets of request, answer and event: invite 7214 to 7216,
    /// deny 7217 to 7219 and answer 7220 to 7222. Within each triplet the E_ code is the R_ code
    /// plus 2.
    /// </summary>
    R_QUICKMATCH_EXERCISE_INVITE,                       ///<-- request  : QuickMatch 연습경기 초대 요청<=
    A_QUICKMATCH_EXERCISE_INVITE,                       ///<-- allow    : QuickMatch 연습경기 초대 요청=>
    E_QUICKMATCH_EXERCISE_INVITE,                       ///<-- event    : QuickMatch 연습경기 받은 초대=>
    R_QUICKMATCH_EXERCISE_INVITE_DENY,                  ///<-- request  : QuickMatch 연습경기 초대 거절<=
    A_QUICKMATCH_EXERCISE_INVITE_DENY,                  ///<-- allow    : QuickMatch 연습경기 초대 거절=>
    E_QUICKMATCH_EXERCISE_INVITE_DENY,                  ///<-- event    : QuickMatch 연습경기 받은 초대 거절=>
    R_QUICKMATCH_EXERCISE_ANSWER,                       ///<-- request  : QuickMatch 연습경기 초대 수락 후 응답데이터<=
    A_QUICKMATCH_EXERCISE_ANSWER,                       ///<-- allow    : QuickMatch 연습경기 초대 수락 후 응답데이터=>
    E_QUICKMATCH_EXERCISE_ANSWER,                       ///<-- event    : QuickMatch 연습경기 이벤트 시작=>

    /// <summary>
    /// The team record pair takes 7223/7224 and the player record pair 7225/7226.
    /// </summary>
    R_QUICKMATCH_RECORD,                                ///<-- request  : 전적 쿼리 - 팀 전적<=
    A_QUICKMATCH_RECORD,                                ///<-- allow    : 전적 쿼리 - 팀 전적=>
    R_QUICKMATCH_RECORD_PLAYER,                         ///<-- request  : 전적 쿼리 - 선수 전적<=
    A_QUICKMATCH_RECORD_PLAYER,                         ///<-- allow    : 전적 쿼리 - 선수 전적=>

    /// <summary>
    /// N_QUICKMATCH_AI_MATCH_START = 7227 is a lone member. The AI match end after it is a full
    /// pair at 7228/7229, so the start and end of an AI match do not form a request and answer of
    /// their own.
    /// </summary>
    N_QUICKMATCH_AI_MATCH_START,                          ///<-- notify : ai 라인업 데이터 <=

    R_QUICKMATCH_AI_MATCH_END,                          ///<-- request : 경기 끝 <=
    A_QUICKMATCH_AI_MATCH_END,                          ///<-- allow : 잘못된 정보입니다 (티켓에러) <=


    /// <summary>
    /// 7230/7231 are the last quick-match values. A member added after them takes 7232.
    /// </summary>
    R_QUICKMATCH_STATISTICS,                            ///<-- request : 퀵매치 통계 쿼리<=
    A_QUICKMATCH_STATISTICS,                            ///<-- allow   : 퀵매치 통계 쿼리=>

    //--------------------------------------------------------------------
    // MAILITEM ---------> MAILITEM section <--------

    R_MAILITEM_LIST = 7300,                             ///<-- request  : 메일 리스트<=
    /// <summary>
    /// 7301. Mail runs from 7300 to 7305 as list, receive and delete pairs, which leaves 94 values,
    /// 7306 through 7399, before the MyClub base.
    /// </summary>
    A_MAILITEM_LIST,                                    ///<-- allow    : 메일 리스트=>

    R_MAILITEM_RECV,                                    ///<-- request  : 메일아이템 받기<=
    A_MAILITEM_RECV,                                    ///<-- allow    : 메일아이템 받기=>

    R_MAILITEM_DELETE,                                  ///<-- request  : 메일아이템 삭제<=
    A_MAILITEM_DELETE,                                  ///<-- allow    : 메일아이템 삭제=>

    //--------------------------------------------------------------------
    // myclub ---------> myclub section <--------
    ///<--------------------------------------------------
    ///--- MyClub Template -->
    R_MYCLUB_INFO = 7400,                               ///<-- request  : MyClub정보<=
    /// <summary>
    /// 7401, under the explicit 7400. The MyClub block reaches N_MYCLUB_OVERALL_SYNC at 7459, 40
    /// values short of the combination base at 7500.
    /// </summary>
    A_MYCLUB_INFO,                                      ///<-- allow    : MyClub정보=>
    ///--- MyClub Main -->
    R_MYCLUB_MAININFO,                                  ///<-- request  : MyClub메인정보<=
    A_MYCLUB_MAININFO,                                  ///<-- allow    : MyClub메인정보=>
    /// <summary>
    /// N_MYCLUB_ENTER = 7404 and the four entry notifications after it, 7405 to 7408, have no
    /// answers. The first pair after them, MyClub creation, lands on 7409/7410.
    /// </summary>
    N_MYCLUB_ENTER,                                     ///<-- noti     : 메인 진입

    ///--- MyClub Recruit Section -->
    N_MYCLUB_RECRUIT_ENTER,                             ///<-- noti     : 영입 진입

    ///--- MyClub Management Section -->
    N_MYCLUB_MANAGEMENT_ENTER,                          ///<-- noti     : 경영 진입

    N_MYCLUB_MANAGEMENT_STAFF_ENTER,                    ///<-- noti     : 경영 - 스태프진입

    N_MYCLUB_MANAGEMENT_HEADCOACH_ENTER,                ///<-- noti     : 경영 - 감독 진입

    //--------------------------------------------------------------------
    R_MYCLUB_CREATE,                                    ///<-- request  : MyClub생성<=
    A_MYCLUB_CREATE,                                    ///<-- allow    : MyClub생성=>

    /// <summary>
    /// The inventory extend pair takes 7411/7412.
    /// </summary>
    R_MYCLUB_INVENTORY_EXTEND,                          ///<-- request  : 인벤토리 확장<=
    A_MYCLUB_INVENTORY_EXTEND,                          ///<-- allow    : 인벤토리 확장=>

    /// <summary>
    /// Lineup swap is 7413/7414, registration from inventory 7415/7416 and registration from the
    /// farm 7417/7418. Position swap follows at 7419/7420 and auto-setting at 7421/7422.
    /// </summary>
    R_MYCLUB_LINEUP_SWAP,                               ///<-- request  : 라인업 교체<=
    A_MYCLUB_LINEUP_SWAP,                               ///<-- allow    : 라인업 교체=>

    R_MYCLUB_LINEUP_REGIST_FROM_INVEN,                  ///<-- request  : 인벤토리에서 라인업으로 등록<=
    A_MYCLUB_LINEUP_REGIST_FROM_INVEN,                  ///<-- allow    : 인벤토리에서 라인업으로 등록=>

    R_MYCLUB_LINEUP_REGIST_FROM_FARM,                   ///<-- request  : 백업에서 라인업으로 등록<=
    A_MYCLUB_LINEUP_REGIST_FROM_FARM,                   ///<-- allow    : 백업에서 라인업으로 등록=>

    R_MYCLUB_POSITION_SWAP,                             ///<-- request  : 포지션 교체<=
    A_MYCLUB_POSITION_SWAP,                             ///<-- allow    : 포지션 교체=>

    R_MYCLUB_LINEUP_AUTOSETTING,                        ///<-- request  : 라인업 자동 설정<=
    A_MYCLUB_LINEUP_AUTOSETTING,                        ///<-- allow    : 라인업 자동 설정=>

    /// <summary>
    /// The four farm pairs run unbroken: extend 7423/7424, register 7425/7426, register cancel
    /// 7427/7428 and change 7429/7430.
    /// </summary>
    R_MYCLUB_FARM_EXTEND,                               ///<-- request  : 파밍 확장<=
    A_MYCLUB_FARM_EXTEND,                               ///<-- allow    : 파밍 확장=>

    R_MYCLUB_FARM_REGIST,                               ///<-- request  : 백업 등록<=
    A_MYCLUB_FARM_REGIST,                               ///<-- allow    : 백업 등록=>

    R_MYCLUB_FARM_REGIST_CANCEL,                        ///<-- request  : 백업 등록 해제<=
    A_MYCLUB_FARM_REGIST_CANCEL,                        ///<-- allow    : 백업 등록 해제=>

    R_MYCLUB_FARM_CHANGE,                               ///<-- request  : 백업 트레이드<=
    A_MYCLUB_FARM_CHANGE,                               ///<-- allow    : 백업 트레이드=>

    /// <summary>
    /// The head-coach recruit pair at 7431/7432 is separate from
    /// N_MYCLUB_MANAGEMENT_HEADCOACH_ENTER at 7408. The staff pair at 7433/7434 is likewise
    /// separate from the staff entry at 7407.
    /// </summary>
    R_MYCLUB_HEADCOACH_RECRUIT,                         ///<-- request  : 감독 영입<=
    A_MYCLUB_HEADCOACH_RECRUIT,                         ///<-- allow    : 감독 영입=>

    R_MYCLUB_STAFF_RECRUIT,                             ///<-- request  : 스태프 영입<=
    A_MYCLUB_STAFF_RECRUIT,                             ///<-- allow    : 스태프 영입=>

    /// <summary>
    /// Each unequip request is its equip request plus 2, and each uniform code is the matching
    /// patch code plus 4. Patch equip is 7435 and patch unequip 7437; uniform equip is 7439 and
    /// uniform unequip 7441.
    /// </summary>
    R_MYCLUB_PATCH_EQUIP,                               ///<-- request  : 선수 패치 할당<=
    A_MYCLUB_PATCH_EQUIP,                               ///<-- allow    : 선수 패치 할당=>

    R_MYCLUB_PATCH_UNEQUIP,                             ///<-- request  : 선수 패치 제거<=
    A_MYCLUB_PATCH_UNEQUIP,                             ///<-- allow    : 선수 패치 제거=>

    R_MYCLUB_UNIFORM_EQUIP,                             ///<-- request  : 선수 유니폼 할당<=
    A_MYCLUB_UNIFORM_EQUIP,                             ///<-- allow    : 선수 유니폼 할당=>

    R_MYCLUB_UNIFORM_UNEQUIP,                           ///<-- request  : 선수 유니폼 제거<=
    A_MYCLUB_UNIFORM_UNEQUIP,                           ///<-- allow    : 선수 유니폼 제거=>

    /// <summary>
    /// The per-card pairs run from 7443 (experience up) to 7458 (the condition recovery answer) as
    /// eight pairs with no lone member between them. Any card request's answer is therefore one
    /// above it, and the next card request is two above it.
    /// </summary>
    R_MYCLUB_CARD_EXPUP,                                ///<-- request  : 선수 Exp Up<=
    A_MYCLUB_CARD_EXPUP,                                ///<-- allow    : 선수 Exp Up=>

    R_MYCLUB_CARD_TRAINING,                             ///<-- request  : 선수 훈련구 추가<=
    A_MYCLUB_CARD_TRAINING,                             ///<-- allow    : 선수 훈련구 추가=>

    R_MYCLUB_CARD_UPGRADE,                              ///<-- request  : 선수 업그레이드<=
    A_MYCLUB_CARD_UPGRADE,                              ///<-- allow    : 선수 업그레이드=>

    R_MYCLUB_CARD_CHANGE_TRAINING,                      ///<-- request  : 선수 훈련 변경<=
    A_MYCLUB_CARD_CHANGE_TRAINING,                      ///<-- allow    : 선수 훈련 변경=>

    R_MYCLUB_CARD_CHANGE_SKILLPOINT,                    ///<-- request  : 선수 스킬 포인트 변경<=
    A_MYCLUB_CARD_CHANGE_SKILLPOINT,                    ///<-- allow    : 선수 스킬 포인트 변경=>

    R_MYCLUB_CARD_SKILL_LEVELUP,                        ///<-- request  : 선수 스킬 레벨업 <=
    A_MYCLUB_CARD_SKILL_LEVELUP,                        ///<-- allow    : 선수 스킬 레벨업 =>

    R_MYCLUB_CARD_LOCK,                                 ///<-- request  : 선수 잠금 <=
    A_MYCLUB_CARD_LOCK,                                 ///<-- allow    : 선수 잠금 =>

    R_MYCLUB_CARD_CONDITION_RECOVERY,                   ///<-- request  : 선수 컨디션 회복 <=
    A_MYCLUB_CARD_CONDITION_RECOVERY,                   ///<-- allow    : 선수 컨디션 회복 =>

    /// <summary>
    /// N_MYCLUB_OVERALL_SYNC = 7459 is distinct from N_LEAGUE_OVERALL_SYNC at 7872, so the two sync
    /// notifications are told apart by number.
    /// </summary>
    N_MYCLUB_OVERALL_SYNC,

    //--------------------------------------------------------------------
    // myclub_combinate ---------> myclub_combinate section <--------
    R_MYCLUB_COMBINATE_INFO = 7500,
    /// <summary>
    /// 7501, under 7500. The combination codes fill exactly 7500 to 7507, which is why the scout
    /// base of 7508 below equals the value C# would have given it anyway.
    /// </summary>
    A_MYCLUB_COMBINATE_INFO,

    R_MYCLUB_COMBINATE,
    A_MYCLUB_COMBINATE,

    /// <summary>
    /// The retry pair is 7504/7505 and the recruit pair 7506/7507, the last combination values.
    /// </summary>
    R_MYCLUB_COMBINATE_RETRY,
    A_MYCLUB_COMBINATE_RETRY,

    R_MYCLUB_COMBINATE_RECRUIT,
    A_MYCLUB_COMBINATE_RECRUIT,

    //--------------------------------------------------------------------
    // myclub_combinate ---------> myclub_scout section <--------
    R_MYCLUB_SCOUT_INFO = 7508,
    /// <summary>
    /// 7509. R_MYCLUB_SCOUT_INFO's value is fixed at 7508, directly after
    /// A_MYCLUB_COMBINATE_RECRUIT at 7507. A combination member added before it would also get
    /// 7508, giving two names one value, and C# allows that silently.
    /// </summary>
    A_MYCLUB_SCOUT_INFO,
    /// <summary>
    /// The slot extend pair is 7510/7511 and the scout recruit pair 7512/7513.
    /// </summary>
    R_MYCLUB_SCOUT_SLOTEXTEND,
    A_MYCLUB_SCOUT_SLOTEXTEND,

    R_MYCLUB_SCOUT_RECRUIT,
    A_MYCLUB_SCOUT_RECRUIT,
    //--------------------------------------------------------------------
    // auction ---------> auction section <--------
    ///<--------------------------------------------------
    R_AUCTION_REGIST_COUNT,                             ///<-- request : 경매장 수량 데이터(UI용) <=
    /// <summary>
    /// A_AUCTION_REGIST_COUNT = 7515. The auction block has no base of its own and continues from
    /// the scout codes, with R_AUCTION_REGIST_COUNT taking 7514. Adding or removing a combination
    /// or scout member therefore shifts every auction value.
    /// </summary>
    A_AUCTION_REGIST_COUNT,                             ///<-- allow   : 경매장 수량 데이터(UI용) =>
    
    /// <summary>
    /// Search is 7516/7517, favourite search 7518/7519, default list 7520/7521 and hot issue player
    /// 7522/7523.
    /// </summary>
    R_AUCTION_SEARCH,                                   ///<-- request : 경매장 검색 <=
    A_AUCTION_SEARCH,                                   ///<-- allow   : 경매장 검색 =>

    R_AUCTION_FAVORITE_SEARCH,                          ///<-- request : 즐겨찾기 검색 <=
    A_AUCTION_FAVORITE_SEARCH,                          ///<-- allow   : 즐겨찾기 검색 =>

    R_AUCTION_DEFAULT_LIST,                             ///<-- request : 경매장 기본 리스트 <=
    A_AUCTION_DEFAULT_LIST,                             ///<-- allow   : 경매장 기본 리스트 =>

    R_AUCTION_RECV_HOT_ISSUE_PLAYER,                    ///<-- request : 경매장 이슈 선수 <=
    A_AUCTION_RECV_HOT_ISSUE_PLAYER,                    ///<-- allow   : 경매장 이슈 선수 =>

    /// <summary>
    /// The favourite player add pair is 7524/7525 and the remove pair 7526/7527.
    /// </summary>
    R_AUCTION_FAVORITE_PLAYER_ADD,                      ///<-- request : 경매장 즐겨찾기 추가 <=
    A_AUCTION_FAVORITE_PLAYER_ADD,                      ///<-- allow   : 경매장 즐거찾기 추가 =>

    R_AUCTION_FAVORITE_PLAYER_REMOVE,                    ///<-- request : 경매장 즐겨찾기 삭제 <=
    A_AUCTION_FAVORITE_PLAYER_REMOVE,                    ///<-- allow   : 경매장 즐겨찾기 삭제 =>

    /// <summary>
    /// Registration info takes 7528/7529, registration 7530/7531 and registration cancel 7532/7533.
    /// </summary>
    R_AUCTION_REGIST_INFO,                              ///<-- request : 경매장 등록정보 <=
    A_AUCTION_REGIST_INFO,                              ///<-- allow   : 경매장 등록정보 =>

    R_AUCTION_REGIST,                                   ///<-- request : 경매장 등록 <=
    A_AUCTION_REGIST,                                   ///<-- allow   : 경매장 등록 =>
    R_AUCTION_REGIST_CANCEL,                            ///<-- request : 경매장 취소 <=
    A_AUCTION_REGIST_CANCEL,                            ///<-- allow   : 경매장 취소 =>

    /// <summary>
    /// Goods info is 7534/7535. Bid at 7536/7537 and buyout at 7538/7539 are separate pairs two
    /// apart.
    /// </summary>
    R_AUCTION_GOODS_INFO,                               ///<-- request : 경매장 상세 정보 <=
    A_AUCTION_GOODS_INFO,                               ///<-- allow   : 경매장 상세 정보 =>

    R_AUCTION_BID,                                      ///<-- request : 경매장 입찰 <=
    A_AUCTION_BID,                                      ///<-- allow   : 경매장 입찰 =>
    R_AUCTION_BUYOUT,                                   ///<-- request : 경매장 즉시구매 <=
    A_AUCTION_BUYOUT,                                   ///<-- allow   : 경매장 즉시구매 =>

    /// <summary>
    /// The registration list pair is 7540/7541 and the bid list pair 7542/7543.
    /// </summary>
    R_AUCTION_REGIST_LIST,                              ///<-- request : 경매장 판매 리스트<=
    A_AUCTION_REGIST_LIST,                              ///<-- allow   : 경매장 판매 리스트 =>

    R_AUCTION_BID_LIST,                                 ///<-- request : 경매장 입찰 리스트<=
    A_AUCTION_BID_LIST,                                 ///<-- allow   : 경매장 입찰 리스트=>

    /// <summary>
    /// The seller receive pair is 7544/7545 and the bidder receive pair 7546/7547.
    /// </summary>
    R_AUCTION_RECV_SELLER,                              ///<-- request : 경매장 판매 금액받기 <=
    A_AUCTION_RECV_SELLER,                              ///<-- allow   : 경매장 판매 금액 받기 =>

    R_AUCTION_RECV_BIDDER,                              ///<-- request : 경매장 구매 선수 받기 <=
    A_AUCTION_RECV_BIDDER,                              ///<-- allow   : 경매장 구매 선수 받기 =>

    /// <summary>
    /// The purchase history pair is 7548/7549 and the registration history pair 7550/7551.
    /// </summary>
    R_AUCTION_HISTORY_BUY,                              ///<-- request : 경매장 구매내역 <=
    A_AUCTION_HISTORY_BUY,                              ///<-- allow   : 경매장 구매내역 =>

    R_AUCTION_HISTORY_REGIST,                           ///<-- request : 경매장 판매내역 <=
    A_AUCTION_HISTORY_REGIST,                           ///<-- allow   : 경매장 판매내역 =>

    /// <summary>
    /// The four outcome events take 7552 to 7555 in the order sold success, bid success, sold fail,
    /// bid fail. Success and failure for the same side are two apart: 7552 and 7554 for selling,
    /// 7553 and 7555 for bidding. 7555 is the last auction value, 44 short of the shop base at
    /// 7600.
    /// </summary>
    E_AUCTION_SOLD_SUCCESSFUL,                          ///<-- event : 경매장 판매 성공시 이벤트 <=
    E_AUCTION_BID_SUCCESSFUL,                           ///<-- event : 경매장 입찰 성공시 이벤트 <=
    E_AUCTION_SOLD_FAIL,                                ///<-- event : 경매장 판매 실패시 이벤트 <=
    E_AUCTION_BID_FAIL,                                 ///<-- event : 경매장 구매 실패시 이벤트 <=
    ///<--------------------------------------------------

    //--------------------------------------------------------------------
    // shop ---------> shop section <--------
    R_SHOP_LIST = 7600,                                 ///<-- request  : SHOP_리스트 <=
    /// <summary>
    /// 7601. The shop list, element and buy pairs take 7600 to 7605.
    /// </summary>
    A_SHOP_LIST,                                        ///<-- allow    : SHOP_리스트 =>

    R_SHOP_ELEMENT,                                     ///<-- request  : SHOP_ELEMENT <=
    A_SHOP_ELEMENT,                                     ///<-- allow    : SHOP_ELEMENT =>

    R_SHOP_BUY,                                         ///<-- request  : SHOP_ELEMENT 구매 <=
    A_SHOP_BUY,                                         ///<-- allow    : SHOP_ELEMENT 구매 =>


    //--------------------------------------------------------------------
    // INVENTORY ---------> SHOP section <--------    
    R_INVENTORY_ITEM_USE,  //--------------------       ///<-- request  : 인벤토리 아이템 사용<+>
    /// <summary>
    /// A_INVENTORY_ITEM_USE = 7607. The inventory codes have no base and follow the shop buy
    /// answer: use is 7606/7607 and delete 7608/7609.
    /// </summary>
    A_INVENTORY_ITEM_USE,                               ///<-- allow    : 인벤토리 아이템 사용=>

    R_INVENTORY_ITEM_DELETE,                            ///<-- request  : 인벤토리 아이템 삭제 <=
    A_INVENTORY_ITEM_DELETE,                             ///<-- allow    : 인벤토리 아이템 삭제 =>

    //--------------------------------------------------------------------
    // card_pack, package ---------> SHOP section <--------
    E_CARDPACK_OPEN,
    /// <summary>
    /// E_PACKAGE_OPEN = 7611 sits between E_CARDPACK_OPEN at 7610 and E_RANDOMPACK_OPEN at 7612.
    /// These three events end the shop run and leave 87 values before 7700.
    /// </summary>
    E_PACKAGE_OPEN,                                       ///<-- event     : 패키지 상품 이벤트 =>
    E_RANDOMPACK_OPEN,                                  ///<-- event    : 뽑기상품 이벤트=>


    //--------------------------------------------------------------------
    // versus ---------> versus section <--------
    R_VERSUS_LOBBY_INFO = 7700,                             ///<-- request  : MyClub, QuickMatch, League 정보를 갱신받고 Lobby 접속한다<=
    /// <summary>
    /// 7701, under 7700. E_VERSUS_SEASON_REWARD at 7702 sits between the lobby pair and the record
    /// pairs. As a result the record requests 7703, 7705, 7707 and 7709 are odd, while the lobby
    /// request is even.
    /// </summary>
    A_VERSUS_LOBBY_INFO,                                    ///<-- allow    : MyClub, QuickMatch, League 정보를 갱신받고 Lobby 접속한다=>
    E_VERSUS_SEASON_REWARD,                                 ///<-- event    : 시즌 종료 시 랭킹 보상 =>

    /// <summary>
    /// Match history takes 7703/7704, then team, player and total records follow at 7705 to 7710.
    /// </summary>
    R_VERSUS_RECORD_MATCH_HISTORY,                          ///<-- request  : 매치히스토리 쿼리<=
    A_VERSUS_RECORD_MATCH_HISTORY,                          ///<-- allow    : 매치히스토리 쿼리=>

    R_VERSUS_RECORD_TEAM,                                   ///<-- request  : 팀 전적 쿼리 (시즌 아카이브)<=
    A_VERSUS_RECORD_TEAM,                                   ///<-- allow    : 팀 전적 쿼리 (시즌 아카이브)=>
    R_VERSUS_RECORD_PLAYER,                                 ///<-- request  : 선수 전적 쿼리 (시즌 아카이브)<=
    A_VERSUS_RECORD_PLAYER,                                 ///<-- allow    : 선수 전적 쿼리 (시즌 아카이브)=>
    R_VERSUS_RECORD_TOTAL,                                  ///<-- request  : 종합 전적 쿼리(시즌 아카이브)<=
    A_VERSUS_RECORD_TOTAL,                                  ///<-- allow    : 종합 전적 쿼리(시즌 아카이브)=>

    /// <summary>
    /// R_VERSUS_Q_CANCEL and A_VERSUS_Q_CANCEL at 7711/7712 are the only versus cancel pair. The
    /// action join, extend and continue pairs take 7713 to 7718, and the highlight pairs repeat
    /// them at 7719 to 7724, each highlight code being the action code plus 6.
    /// </summary>
    R_VERSUS_Q_CANCEL,                                      ///<-- request  : 큐잉 미대전 등록 취소<=
    A_VERSUS_Q_CANCEL,                                      ///<-- allow    : 큐잉 미대전 등록 취소=>

    R_VERSUS_ACTION_Q_JOIN,                                 ///<-- request  : 액션 게임 등록<=
    A_VERSUS_ACTION_Q_JOIN,                                 ///<-- allow    : 액션 게임 등록=>

    R_VERSUS_ACTION_Q_EXTEND,                               ///<-- request  : 액션 게임 큐잉 연장<=
    A_VERSUS_ACTION_Q_EXTEND,                               ///<-- allow    : 액션 게임 큐잉 연장=>

    R_VERSUS_ACTION_Q_MATCH_CONTINUE,                       ///<-- request  : 액션 큐잉 매치 찾았다 <=
    A_VERSUS_ACTION_Q_MATCH_CONTINUE,                       ///<-- allow    : 액션 큐잉 매치 찾았다 =>

    R_VERSUS_HIGHLIGHT_Q_JOIN,                              ///<-- request  : 하이라이트 큐잉 등록<=
    A_VERSUS_HIGHLIGHT_Q_JOIN,                              ///<-- allow    : 하이라이트 큐잉 등록=>

    R_VERSUS_HIGHLIGHT_Q_EXTEND,                            ///<-- request  : 하이라이트 큐잉 연장<=
    A_VERSUS_HIGHLIGHT_Q_EXTEND,                            ///<-- allow    : 하이라이트 큐잉 연장=>

    R_VERSUS_HIGHLIGHT_MATCH_CONTINUE,                      ///<-- request  : 하이라이트 큐잉 매치 찾았다 <=
    A_VERSUS_HIGHLIGHT_MATCH_CONTINUE,                      ///<-- allow    : 하이라이트 큐잉 매치 찾았다 =>

    /// <summary>
    /// The highlight in-game codes are player change at 7725/7726, then three lone notifications at
    /// 7727 to 7729, then match end at 7730/7731.
    /// </summary>
    R_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE,                ///<-- request  : 하이라이트 인게임 로직, 선수 교체시 <=
    A_VERSUS_HIGHLIGHT_INGAME_PLAYER_CHANGE,                ///<-- allow    : 하이라이트 인게임 로직, 선수 교체시 =>
    N_VERSUS_HIGHLIGHT_INGAME_SKIPPED,                      ///<-- notify   : 하이라이트 인게임 로직, 스킵 처리 =>
    N_VERSUS_HIGHLIGHT_INGAME_TURNEND,                      ///<-- notify   : 하이라이트 인게임 로직, 타이머 종료 처리 =>
    N_VERSUS_HIGHLIGHT_INGAME_HOLDCONDITION,                ///<-- request  : 하이라이트 인게임 로직, 매치조건 수정 <=
    R_VERSUS_HIGHLIGHT_MATCH_END,                           ///<-- request  : 하이라이트 인게임 로직, 게임 종료<=
    A_VERSUS_HIGHLIGHT_MATCH_END,                           ///<-- allow    : 하이라이트 인게임 로직, 게임 종료=>

    /// <summary>
    /// The match lineup pair takes 7732/7733.
    /// </summary>
    R_VERSUS_USER_LINEUP,                                   ///<-- request  : 경기 라인업 <=
    A_VERSUS_USER_LINEUP,                                   ///<-- allow    : 경기 라인업 =>

    /// <summary>
    /// The three top-rank pairs are consecutive: user 7734/7735, pitcher 7736/7737 and batter
    /// 7738/7739.
    /// </summary>
    R_VERSUS_USER_TOP_RANK,                                 ///<-- request  : 유저 직급표 Top-25 <=
    A_VERSUS_USER_TOP_RANK,                                 ///<-- allow    : 유저 직급표 Top-25 =>

    R_VERSUS_PLAYER_PITCHER_TOP_RANK,                       ///<-- request  : Player 투수 랭킹 Top-25 <=
    A_VERSUS_PLAYER_PITCHER_TOP_RANK,                       ///<-- allow    : Player 투수 랭킹 Top-25 =>

    R_VERSUS_PLAYER_BATTER_TOP_RANK,                        ///<-- request  : Player 타자 랭킹 Top-25 <=
    A_VERSUS_PLAYER_BATTER_TOP_RANK,                        ///<-- allow    : Player 타자 랭킹 Top-25 =>

    /// <summary>
    /// R_MYCLUB_CARD_RECORD_VERSUS has a MyClub prefix but is numbered in the versus block at
    /// 7740/7741, not with the MyClub card pairs at 7443 to 7458.
    /// </summary>
    R_MYCLUB_CARD_RECORD_VERSUS,                            ///<-- request  : 마이클럽 Card 전적 쿼리(QuickMatch) <=
    A_MYCLUB_CARD_RECORD_VERSUS,                            ///<-- allow    : 마이클럽 Card 전적 쿼리(QuickMatch) =>

    /// <summary>
    /// The placement codes repeat the highlight in-game layout with an extra start pair in front.
    /// That makes each placement code its highlight counterpart plus 19: player change is 7744
    /// against 7725, and match end is 7749 against 7730.
    /// </summary>
    R_VERSUS_PLACEMENT_MATCH_START,                         ///<-- request  : 최초배치 인게임 로직, 시작 <=
    A_VERSUS_PLACEMENT_MATCH_START,                         ///<-- allow    : 최초배치 인게임 로직, 시작 =>
    R_VERSUS_PLACEMENT_PLAYER_CHANGE,                       ///<-- request  : 최초배치 인게임 로직, 플레이어 교체 <=
    A_VERSUS_PLACEMENT_PLAYER_CHANGE,                       ///<-- allow    : 최초배치 인게임 로직, 플레이어 교체 =>
    N_VERSUS_PLACEMENT_SKIPPED,                             ///<-- notify   : 최초배치 인게임 로직, 스킵, 나의 투구/배팅 종료=>
    N_VERSUS_PLACEMENT_TURNEND,                             ///<-- notify   : 최초배치 인게임 로직, 타이머 종료 => 
    N_VERSUS_PLACEMENT_HOLDCONDITION,                       ///<-- request  : 최초배치 인게임 로직, 조건 수정<=
    R_VERSUS_PLACEMENT_MATCH_END,                           ///<-- request  : 최초배치 인게임 로직, 종료<=
    A_VERSUS_PLACEMENT_MATCH_END,                           ///<-- allow    : 최초배치 인게임 로직, 종료=>
    /// <summary>
    /// E_VERSUS_PLACEMENT_RESULT = 7751 closes the versus block, 48 values short of 7800.
    /// </summary>
    E_VERSUS_PLACEMENT_RESULT,                              ///<-- request  : 최초배치 결과 =>

    //--------------------------------------------------------------------
    // season_league ---------> season_league section <--------
    N_LEAGUE_ENTER = 7800,                                  ///<-- request  : 리그 입장<=
    /// <summary>
    /// R_LEAGUE_INFO = 7801, because N_LEAGUE_ENTER holds the explicit 7800. With that lone
    /// notification first, the league requests land on odd values (7801, 7803, 7805) until the next
    /// lone member.
    /// </summary>
    R_LEAGUE_INFO,                                          ///<-- request  : 리그정보<=
    A_LEAGUE_INFO,                                          ///<-- allow : 리그정보=>
    R_LEAGUE_INFO_TEAM,                                     ///<-- request  : 리그정보 - 경기일정<=
    A_LEAGUE_INFO_TEAM,                                     ///<-- allow    : 리그정보 - 경기일정=>
    R_LEAGUE_INFO_RECORD,                                   ///<-- request  : 리그정보 - 순위<=
    A_LEAGUE_INFO_RECORD,                                   ///<-- allow    : 리그정보 - 순위=>

    /// <summary>
    /// League start is 7807/7808 and destroy 7809/7810.
    /// </summary>
    R_LEAGUE_START,                                         ///<-- request  : 리그시작(PlayBoard 세팅) <=
    A_LEAGUE_START,                                         ///<-- allow    : 리그시작(PlayBoard 세팅) =>
    R_LEAGUE_DESTROY,                                       ///<-- request  : 리그 포기, 해체<=
    A_LEAGUE_DESTROY,                                       ///<-- allow    : 리그 포기, 해체=>
    /// <summary>
    /// Lineup swap is 7811/7812, swap from the farm 7813/7814 and position swap 7815/7816. These
    /// are distinct from the MyClub lineup codes at 7413 to 7420.
    /// </summary>
    R_LEAGUE_LINEUP_SWAP,                                   ///<-- request  : 리그 라인업 교체성향 <=
    A_LEAGUE_LINEUP_SWAP,                                   ///<-- allow    : 리그 라인업 교체성향 =>
    R_LEAGUE_LINEUP_SWAP_FROM_FARM,                         ///<-- request  : 리그 라인업 Farm선수와 교체 <=
    A_LEAGUE_LINEUP_SWAP_FROM_FARM,                         ///<-- allow    : 리그 라인업 Farm선수와 교체 =>
    R_LEAGUE_POSITION_SWAP,                                 ///<-- request  : 리그 포지션 교체성향 <=
    A_LEAGUE_POSITION_SWAP,                                 ///<-- allow    : 리그 포지션 교체성향 =>
    /// <summary>
    /// The history pair takes 7817/7818 and the break time pair 7819/7820.
    /// </summary>
    R_LEAGUE_HISTORY,                                       ///<-- request  : 리그 경기결과 <=
    A_LEAGUE_HISTORY,                                       ///<-- allow    : 리그 경기결과 =>
    R_LEAGUE_MATCH_BREAK_TIME,                              ///<-- request  : 리그 인터벌 시간 <=
    A_LEAGUE_MATCH_BREAK_TIME,                              ///<-- allow    : 리그 인터벌 시간 =>
    /// <summary>
    /// Match start is 7821/7822 and continue 7823/7824, followed by player change at 7825/7826.
    /// N_LEAGUE_INGAME_TURNEND at 7827 then sits between the player change and the inning change
    /// pair at 7828/7829.
    /// </summary>
    R_LEAGUE_MATCH_START,                                   ///<-- request  : 리그 경기 시작시 <=
    A_LEAGUE_MATCH_START,                                   ///<-- allow    : 리그 경기 시작시 =>
    R_LEAGUE_MATCH_CONTINUE,                                ///<-- request  : 리그 경기 이어서 하기 <=
    A_LEAGUE_MATCH_CONTINUE,                                ///<-- allow    : 리그 경기 이어서 하기 =>
    R_LEAGUE_INGAME_PLAYER_CHANGE,                          ///<-- request  : 리그 인게임 로직, 선수 교체시 <=
    A_LEAGUE_INGAME_PLAYER_CHANGE,                          ///<-- allow    : 리그 인게임 로직, 선수 교체시 =>
    N_LEAGUE_INGAME_TURNEND,                                ///<-- notify   : 리그 Turn 종료시 <=
    R_LEAGUE_INGAME_INNING_CHANGE,                          ///<-- request  : 리그 이닝 체인지 <=
    A_LEAGUE_INGAME_INNING_CHANGE,                          ///<-- allow    : 리그 이닝 체인지 =>
    /// <summary>
    /// Three lone in-game notifications, skipped at 7830, hold condition at 7831 and play type
    /// change at 7832, come before the end pair at 7833/7834. N_LEAGUE_MATCH_END at 7835 is a third
    /// match-end value, next to the pair but distinct from it.
    /// </summary>
    N_LEAGUE_HIGHLIGHT_INGAME_SKIPPED,                      ///<-- notify   : 리그 스킵 처리 =>
    N_LEAGUE_INGAME_HOLDCONDITION,                          ///<-- request  : 리그 인게임 로직, 매치조건 수정<=
    N_LEAGUE_INGAME_PLAYTYPE_CHANGE,                        ///<-- request  : 리그 수비자의 공격형태 변경 <=
    R_LEAGUE_MATCH_END,                                     ///<-- request  : 리그 경기 종료<=
    A_LEAGUE_MATCH_END,                                     ///<-- allow    : 리그 경기 종료=>
    N_LEAGUE_MATCH_END,                                     ///<-- request  : 리그 경기 종료 <=
    /// <summary>
    /// The league reward pair takes 7836/7837.
    /// </summary>
    R_LEAGUE_REWARD,                                        ///<-- request  : 리그 보상 요청<=
    A_LEAGUE_REWARD,                                        ///<-- allow    : 리그 보상 요청=>
    
    /// <summary>
    /// The home run derby codes fill 7838 to 7853 as eight unbroken pairs: start, info, match
    /// start, match continue, throw, hit result, match end and event end.
    /// </summary>
    R_LEAGUE_HRDERBY_START,                                 ///<-- request  : HR Derby요청 <=
    A_LEAGUE_HRDERBY_START,                                 ///<-- allow    : HR Derby요청 =>
    R_LEAGUE_HRDERBY_INFO,                                  ///<-- request  : HR Derby 상태위치 요청 <=
    A_LEAGUE_HRDERBY_INFO,                                  ///<-- allow    : HR Derby 상태위치 요청 =>

    R_LEAGUE_HRDERBY_MATCH_START,                           ///<-- request  : HR Derby 쇼다운의 대결 상대찾 <=
    A_LEAGUE_HRDERBY_MATCH_START,                           ///<-- allow    : HR Derby 쇼다운의 대결 상대찾 =>
    R_LEAGUE_HRDERBY_MATCH_CONTINUE,                        ///<-- request  : HR Derby 쇼다운의 대결 상대찾 <=
    A_LEAGUE_HRDERBY_MATCH_CONTINUE,                        ///<-- allow    : HR Derby 쇼다운의 대결 상대찾 =>
    R_LEAGUE_HRDERBY_INGAME_THROW,                          ///<-- request  : HR Derby 쇼다운 인게임로직 - 투구 =>
    A_LEAGUE_HRDERBY_INGAME_THROW,                          ///<-- allow    : HR Derby 쇼다운 인게임로직 - 투구 =>
    R_LEAGUE_HRDERBY_INGAME_HITRESULT,                      ///<-- request  : HR Derby 쇼다운 인게임로직 - 타격결과 =>
    A_LEAGUE_HRDERBY_INGAME_HITRESULT,                      ///<-- allow    : HR Derby 쇼다운 인게임로직 - 타격결과 =>

    R_LEAGUE_HRDERBY_MATCH_END,                             ///<-- request  : HR Derby 매치 종료 <=
    A_LEAGUE_HRDERBY_MATCH_END,                             ///<-- allow    : HR Derby 매치 종료 =>
    R_LEAGUE_HRDERBY_END,                                   ///<-- request  : HR Derby 이벤트 종료 <=
    A_LEAGUE_HRDERBY_END,                                   ///<-- allow    : HR Derby 이벤트 종료 =>

    /// <summary>
    /// The all-star start, end and skip pairs take 7854 to 7859.
    /// </summary>
    R_LEAGUE_ALLSTAR_START,                                 ///<-- request  : 올스타전 시작 <=
    A_LEAGUE_ALLSTAR_START,                                 ///<-- allow    : 올스타전 시작 =>
    R_LEAGUE_ALLSTAR_END,                                   ///<-- request  : 올스타전 종료 <=
    A_LEAGUE_ALLSTAR_END,                                   ///<-- allow    : 올스타전 종료 =>
    R_LEAGUE_ALLSTAR_SKIP,                                  ///<-- request  : 올스타전 스킵 <=
    A_LEAGUE_ALLSTAR_SKIP,                                  ///<-- allow    : 올스타전 스킵 =>

    /// <summary>
    /// The league postseason pairs run from 7860 to 7869 as info, simulation, match start, match
    /// end and reward, each request two above the one before it.
    /// </summary>
    R_LEAGUE_POSTSEASON_INFO,                               ///<-- request  : Postseason Tournament 정보 <=
    A_LEAGUE_POSTSEASON_INFO,                               ///<-- allow    : Postseason Tournament 정보 =>
    R_LEAGUE_POSTSEASON_SIMULATION,                         ///<-- request  : Postseason Tournament 시뮬레이션 <=
    A_LEAGUE_POSTSEASON_SIMULATION,                         ///<-- allow    : Postseason Tournament 시뮬레이션 =>
    R_LEAGUE_POSTSEASON_MATCH_START,                        ///<-- request  : Postseason Tournament Match Start <=
    A_LEAGUE_POSTSEASON_MATCH_START,                        ///<-- allow    : Postseason Tournament Match Start =>
    R_LEAGUE_POSTSEASON_MATCH_END,                          ///<-- request  : Postseason Tournament Match End <=
    A_LEAGUE_POSTSEASON_MATCH_END,                          ///<-- allow    : Postseason Tournament Match End =>
    R_LEAGUE_POSTSEASON_REWARD,                             ///<-- request  : Postseason Tournament Reward 지급 <=
    A_LEAGUE_POSTSEASON_REWARD,                             ///<-- allow    : Postseason Tournament Reward 지급 =>

    /// <summary>
    /// R_LEAGUE_END = 7870 and A_LEAGUE_END = 7871 are separate from the reward pair at 7836/7837
    /// and from the postseason reward at 7868/7869.
    /// </summary>
    R_LEAGUE_END,                                           ///<-- request  : 리그 종료 - 보상과 별도 <*= EST
    A_LEAGUE_END,                                           ///<-- allow    : 리그 종료 - 보상과 별도 <*= EST

    /// <summary>
    /// N_LEAGUE_OVERALL_SYNC = 7872 is the last league value, 27 short of the season base at 7900.
    /// </summary>
    N_LEAGUE_OVERALL_SYNC,
    //--------------------------------------------------------------------
    // season_season ---------> season + season section <--------
    R_SEASON_PLAY_INFO = 7900,                              ///<-- request  : 시즌 목표 <=
    /// <summary>
    /// 7901, under 7900. From match start through reward, each season code is the league code plus
    /// 93; for example, match start is 7821 in the league and 7914 here. The season postseason
    /// codes differ from the league's by only 71, because the league's derby and all-star pairs sit
    /// between.
    /// </summary>
    A_SEASON_PLAY_INFO,                                     ///<-- allow    : 시즌 목표 =>

    /// <summary>
    /// Season info takes 7902/7903. The team, record and round pairs follow at 7904 to 7909; the
    /// round pair has no league counterpart.
    /// </summary>
    R_SEASON_INFO,                                          ///<-- request  : 시즌정보 <=
    A_SEASON_INFO,                                          ///<-- allow    : 시즌정보 =>
    R_SEASON_INFO_TEAM,                                     ///<-- request  : 시즌정보 - 경기일정 <=
    A_SEASON_INFO_TEAM,                                     ///<-- allow    : 시즌정보 - 경기일정 =>
    R_SEASON_INFO_RECORD,                                   ///<-- request  : 시즌정보 - 순위 <=
    A_SEASON_INFO_RECORD,                                   ///<-- allow    : 시즌정보 - 순위 =>
    R_SEASON_INFO_ROUND,                                    ///<-- request  : 시즌정보 - 라운드 <=
    A_SEASON_INFO_ROUND,                                    ///<-- allow    : 시즌정보 - 라운드 =>

    /// <summary>
    /// Season start is 7910/7911 and destroy 7912/7913.
    /// </summary>
    R_SEASON_START,                                         ///<-- request  : 시즌 시작 (PlayBoard 세팅) <=
    A_SEASON_START,                                         ///<-- allow    : 시즌 시작 (PlayBoard 세팅) =>
    R_SEASON_DESTROY,                                       ///<-- request  : 시즌 포기, 해체 <=
    A_SEASON_DESTROY,                                       ///<-- allow    : 시즌 포기, 해체 =>

    /// <summary>
    /// Match start is 7914/7915 and continue 7916/7917, then player change at 7918/7919.
    /// </summary>
    R_SEASON_MATCH_START,                                   ///<-- request  : 시즌 경기 시작시  <=
    A_SEASON_MATCH_START,                                   ///<-- allow    : 시즌 경기 시작시  =>
    R_SEASON_MATCH_CONTINUE,                                ///<-- request  : 시즌 경기 이어서 하기 <=
    A_SEASON_MATCH_CONTINUE,                                ///<-- allow    : 시즌 경기 이어서 하기 =>
    R_SEASON_INGAME_PLAYER_CHANGE,                          ///<-- request  : 시즌 인게임 로직, 선수 교체시 <=
    A_SEASON_INGAME_PLAYER_CHANGE,                          ///<-- allow    : 시즌 인게임 로직, 선수 교체시 =>
    /// <summary>
    /// N_SEASON_INGAME_TURNEND = 7920 sits between the player change pair and the inning change
    /// pair at 7921/7922, the same layout as in the league.
    /// </summary>
    N_SEASON_INGAME_TURNEND,                                ///<-- notify   : 시즌 Turn 종료시 <=
    R_SEASON_INGAME_INNING_CHANGE,                          ///<-- request  : 시즌 이닝 체인지 <=
    A_SEASON_INGAME_INNING_CHANGE,                          ///<-- allow    : 시즌 이닝 체인지 =>
    /// <summary>
    /// The lone notifications take 7923 to 7925, the end pair 7926/7927, and N_SEASON_MATCH_END
    /// 7928.
    /// </summary>
    N_SEASON_HIGHLIGHT_INGAME_SKIPPED,                      ///<-- notify   : 시즌 스킵 처리 =>
    N_SEASON_INGAME_HOLDCONDITION,                          ///<-- request  : 시즌  인게임 로직, 매치조건 수정<=
    N_SEASON_INGAME_PLAYTYPE_CHANGE,                        ///<-- request  : 수비자의 공격형태 변경. <=
    R_SEASON_MATCH_END,                                     ///<-- request  : 시즌 경기 종료<=
    A_SEASON_MATCH_END,                                     ///<-- allow    : 시즌 경기 종료=>
    N_SEASON_MATCH_END,                                     ///<-- notify   : 시즌 경기 종료 =>
    /// <summary>
    /// The season reward pair takes 7929/7930.
    /// </summary>
    R_SEASON_REWARD,                                        ///<-- request  : 시즌 보상 요청<=
    A_SEASON_REWARD,                                        ///<-- allow    : 시즌 보상 요청=>

    /// <summary>
    /// The season postseason pairs take 7931 to 7940 in the same order as the league's: info,
    /// simulation, match start, match end and reward.
    /// </summary>
    R_SEASON_POSTSEASON_INFO,                               ///<-- requset  : 포스트시즌 토너먼트 정보 <=
    A_SEASON_POSTSEASON_INFO,                               ///<-- allow    : 포스트시즌 토너먼트 정보 =>
    R_SEASON_POSTSEASON_SIMULATION,                         ///<-- request  : 포스트시즌 토너먼트 시뮬레이션 <=
    A_SEASON_POSTSEASON_SIMULATION,                         ///<-- allow    : 포스트시즌 토너먼트 시뮬레이션 =>
    R_SEASON_POSTSEASON_MATCH_START,                        ///<-- request  : 포스트시즌 토너먼트 Match Start <=
    A_SEASON_POSTSEASON_MATCH_START,                        ///<-- allow    : 포스트시즌 토너먼트 Match Start =>
    R_SEASON_POSTSEASON_MATCH_END,                          ///<-- request  : 포스트시즌 토너먼트 Match End <=
    A_SEASON_POSTSEASON_MATCH_END,                          ///<-- allow    : 포스트시즌 토너먼트 Match End =>
    R_SEASON_POSTSEASON_REWARD,                             ///<-- request  : 포스트시즌 리그 보상 요청 <=
    A_SEASON_POSTSEASON_REWARD,                             ///<-- allow    : 포스트시즌 리그 보상 요청 =>

    /// <summary>
    /// R_SEASON_END = 7941 and A_SEASON_END = 7942 are the last values below PROTOCOL_END.
    /// </summary>
    R_SEASON_END,                                           ///<-- request : 시즌 종료 - 보상과 별도 <*= EST
    A_SEASON_END,                                           ///<-- allow   : 시즌 종료 - 보상과 별도 <*= EST

    /// <summary>
    /// 7943 is exactly one above A_SEASON_END, the value C# would have given it anyway, so a member
    /// added before this line would also take 7943. Every code from the mission block on is
    /// numbered 8000 or higher and lies above PROTOCOL_END, outside any range bounded by it.
    /// </summary>
    PROTOCOL_END = 7943,

    //--------------------------------------------------------------------
    // mission ---------> daily section <--------
    R_MISSION_DAILY_INFO = 8000,                            ///<-- request  : 일일 의뢰 정보<=
    /// <summary>
    /// 8001, under the explicit 8000. The daily pairs are info 8000/8001, reward 8002/8003 and
    /// reset 8004/8005.
    /// </summary>
    A_MISSION_DAILY_INFO,                                   ///<-- allow    : 일일 의뢰 정보=>
    R_MISSION_DAILY_RECV_REWARD,                            ///<-- request  : 일일 의뢰 보상 요청<=
    A_MISSION_DAILY_RECV_REWARD,                            ///<-- allow    : 일일 의뢰 보상 요청=>
    R_MISSION_DAILY_RECV_RESET,                             ///<-- request  : 일일 의뢰 리셋 보상 요청<=
    A_MISSION_DAILY_RECV_RESET,                             ///<-- allow    : 일일 의뢰 리셋 보상 요청=>
    /// <summary>
    /// E_MISSION_DAILY_CLEAR = 8006. The achievement clear event that follows takes 8007, though a
    /// section header separates them.
    /// </summary>
    E_MISSION_DAILY_CLEAR,                                  ///<-- event    : 일일 의뢰 완료 =>

    //--------------------------------------------------------------------
    // mission ---------> achievement section <--------
    E_MISSION_ACHIEVEMENT_CLEAR,                            ///<-- event    : 업적 완료 =>

    //--------------------------------------------------------------------
    // mission ---------> grow section <--------
    E_LOAD_MISSION_GROW,                                    ///<-- event    : 성장 의뢰 리스트 =>
    /// <summary>
    /// E_LOAD_MISSION_GROW = 8008 and E_PROGRESS_MISSION_GROW = 8009 are lone events, and the grow
    /// reward pair follows at 8010/8011.
    /// </summary>
    E_PROGRESS_MISSION_GROW,                                ///<-- event    : 성장 의뢰 업데이트 =>
    R_MISSION_GROW_REWARD,                                  ///<-- request : 성장 의뢰 보상 수령 <=
    A_MISSION_GROW_REWARD,                                  ///<-- allow    : 성장 의뢰 보상 수령 =>
    //--------------------------------------------------------------------
    // mission ---------> achievement section <--------
    R_MISSION_ACHIEVEMENT_INFO,                             ///<-- request  : 업적 정보 <=
    /// <summary>
    /// A_MISSION_ACHIEVEMENT_INFO = 8013. The achievement codes are split: the clear event is at
    /// 8007, before the grow codes, and the info and reward pairs are here at 8012 to 8015.
    /// </summary>
    A_MISSION_ACHIEVEMENT_INFO,                             ///<-- allow    : 업적 정보 =>

    R_MISSION_ACHIEVEMENT_REWARD,                           ///<-- request  : 업적 보상 <=
    A_MISSION_ACHIEVEMENT_REWARD,                           ///<-- allow    : 업적 보상 =>

    //--------------------------------------------------------------------
    // friend ---------> friend section <--------
    R_FRIEND_INFO = 8100,                                   ///<-- request  : 친구 정보 <=
    /// <summary>
    /// 8101, under 8100. The friend codes are twelve unbroken pairs ending at A_FRIEND_REMOVE =
    /// 8123, so every friend request is even and its answer odd.
    /// </summary>
    A_FRIEND_INFO,                                          ///<-- allow    : 친구 정보 =>
    R_FRIEND_LIST,                                          ///<-- request  : 친구 리스트 <=
    A_FRIEND_LIST,                                          ///<-- allow    : 친구 리스트 =>
    R_FRIEND_SEARCH,                                        ///<-- request  : 친구 검색 <=
    A_FRIEND_SEARCH,                                        ///<-- allow    : 친구 검색 =>
    /// <summary>
    /// The received-requests list takes 8106/8107, confirm 8108/8109 and deny 8110/8111.
    /// </summary>
    R_FRIEND_REQUEST_RECV_LIST,                             ///<-- request  : 친구 요청받은 목록 리스트 <=
    A_FRIEND_REQUEST_RECV_LIST,                             ///<-- allow    : 친구 요청받은 목록 리스트 =>
    R_FRIEND_REQUEST_RECV_CONFIRM,                          ///<-- request  : 친구 요청받은 목록, 수락 <=
    A_FRIEND_REQUEST_RECV_CONFIRM,                          ///<-- allow    : 친구 요청받은 목록, 수락 =>
    R_FRIEND_REQUEST_RECV_DENY,                             ///<-- request  : 친구 요청받은 목록, 거절 <=
    A_FRIEND_REQUEST_RECV_DENY,                             ///<-- allow    : 친구 요청받은 목록, 거절 =>
    /// <summary>
    /// The sent-requests list takes 8112/8113, send 8114/8115 and send cancel 8116/8117.
    /// </summary>
    R_FRIEND_REQUEST_SEND_LIST,                             ///<-- request  : 친구 요청한 목록 리스트 <=
    A_FRIEND_REQUEST_SEND_LIST,                             ///<-- allow    : 친구 요청한 목록 리스트 =>
    R_FRIEND_REQUEST_SEND,                                  ///<-- request  : 친구 요청<=
    A_FRIEND_REQUEST_SEND,                                  ///<-- allow    : 친구 요청=>
    R_FRIEND_REQUEST_SEND_CANCEL,                           ///<-- request  : 친구 요청 취소 <=
    A_FRIEND_REQUEST_SEND_CANCEL,                           ///<-- allow    : 친구 요청 취소 =>
    /// <summary>
    /// Gift send is 8118/8119 and gift receive reward 8120/8121.
    /// </summary>
    R_FRIEND_GIFT_SEND,                                     ///<-- request  : 친구 포인트 주기 <=
    A_FRIEND_GIFT_SEND,                                     ///<-- allow    : 친구 포인트 주기 =>
    R_FRIEND_GIFT_RECV_REWARD,                              ///<-- request  : 받은 포인트 받기 <=
    A_FRIEND_GIFT_RECV_REWARD,                              ///<-- allow    : 받은 포인트 받기 =>
    R_FRIEND_REMOVE,                                        ///<-- request  : 친구 회원 삭제 <=
    A_FRIEND_REMOVE,                                        ///<-- allow    : 친구 회원 삭제 =>

    //--------------------------------------------------------------------
    // champ ---------> champ section <--------
    R_CHAMP_LOBBY_INFO = 8200,                            ///<-- request  : 챔프전 로비 정보 =>
    /// <summary>
    /// 8201, under 8200. The champ pairs from lobby info to secret check fill 8200 to 8219, all
    /// with even requests.
    /// </summary>
    A_CHAMP_LOBBY_INFO,                                   ///<-- allow    : 챔프전 로비 정보 =>
    R_CHAMP_USER_MYCLUB_INFO,                             ///<-- request  : 챔프전 클럽 정보 =>
    A_CHAMP_USER_MYCLUB_INFO,                             ///<-- allow    : 챔프전 클럽 정보 =>
    R_CHAMP_JOININFO,                                     ///<-- request  : 챔프전 참가 정보 =>
    A_CHAMP_JOININFO,                                     ///<-- allow    : 챔프전 참가 정보 =>
    R_CHAMP_JOININFO_MEMBER,                              ///<-- request  : 챔프전 참가 인원 정보 =>
    A_CHAMP_JOININFO_MEMBER,                              ///<-- allow    : 챔프전 참가 인원 정보 =>
    R_CHAMP_SERVER_CONFIG,                                ///<-- request  : 챔프전 서버정보 =>
    A_CHAMP_SERVER_CONFIG,                                ///<-- allow    : 챔프전 서버정보 =>
    R_CHAMP_DEFAULT_LIST,                                 ///<-- request  : 챔프전 디폴트 리스트 =>
    A_CHAMP_DEFAULT_LIST,                                 ///<-- allow    : 챔프전 디폴트 리스트 =>
    R_CHAMP_SEARCH,                                       ///<-- request  : 챔프전 서치 =>
    A_CHAMP_SEARCH,                                       ///<-- allow    : 챔프전 서치 =>
    R_CHAMP_CREATE,                                       ///<-- request  : 챔프전 생성 =>
    A_CHAMP_CREATE,                                       ///<-- allow    : 챔프전 생성 =>
    R_CHAMP_JOIN,                                         ///<-- request  : 챔프전 가입 =>
    A_CHAMP_JOIN,                                         ///<-- allow    : 챔프전 가입 =>
    R_CHAMP_SECRET_CHECK,                                 ///<-- request  : 챔프전 비공개 검증 =>
    A_CHAMP_SECRET_CHECK,                                 ///<-- allow    : 챔프전 비공개 검증 =>
    /// <summary>
    /// E_CHAMP_INVITE = 8220 and N_CHAMP_INVITE_ANSWER = 8221 are two lone members. Because they
    /// come as two, the lineup pairs after them start on even values again, at 8222/8223 and
    /// 8224/8225.
    /// </summary>
    E_CHAMP_INVITE,                                       ///<-- event    : 챔프전 초대 받기 =>
    N_CHAMP_INVITE_ANSWER,                                ///<-- notify   : 챔프전 초대 응답 <=
    R_CHAMP_USER_LINEUP_INFO,                             ///<-- request  : 챔프전 라인업 정보 <=
    A_CHAMP_USER_LINEUP_INFO,                             ///<-- allow    : 챔프전 라인업 정보 =>
    R_CHAMP_LINEUP_UPDATE,                                ///<-- request  : 챔프전 라인업 업데이트 <=
    A_CHAMP_LINEUP_UPDATE,                                ///<-- allow    : 챔프전 라인업 업데이트 =>

    //--------------------------------------------------------------------
    // mastery ---------> mastery section <--------
    R_ACCOUNT_MASTERY_LEVELUP = 8300,                     ///<-- request  : 유저 숙련도 레벨업 <=
    /// <summary>
    /// 8301, under 8300. Mastery has the level-up pair and the page reset pair at 8302/8303.
    /// R_ACCOUNT_MASTERY_LEVELUP is numbered here, not in the account block at 7000, despite its
    /// prefix.
    /// </summary>
    A_ACCOUNT_MASTERY_LEVELUP,                            ///<-- allow    : 유저 숙련도 레벨업 =>
    R_MASTERY_PAGE_RESET,                                 ///<-- request  : 숙련도 페이지 리셋 <=
    A_MASTERY_PAGE_RESET,                                 ///<-- allow    : 숙련도 페이지 리셋 =>

    //------------------------------------------------------------------------
    // challenge ---------> challenge section <--------
    R_CHALLENGE_MAIN_ENTER = 8400,                      ///<---  : 챌린지 메인(개별 컨텐츠 들어가기 직전)
    /// <summary>
    /// 8401, under 8400. Main enter takes 8400/8401 and lobby enter 8402/8403.
    /// </summary>
    A_CHALLENGE_MAIN_ENTER,                             ///<---  : 챌린지 메인(개별 컨텐츠 들어가기 직전)
    R_CHALLENGE_LOBBY_ENTER,                            ///<---  : 챌린지 로비(챌린지 메인이 아닌 개별 컨텐츠 로비)
    A_CHALLENGE_LOBBY_ENTER,                            ///<---  : 챌린지 로비(챌린지 메인이 아닌 개별 컨텐츠 로비)
    /// <summary>
    /// The HR Race daily lobby, start and end codes take 8404 to 8409, and the weekly ones 8410 to
    /// 8415. Each weekly code is its daily code plus 6, for example 8404 to 8410.
    /// </summary>
    R_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER,              ///<--- HR Race 일일 로비 진입
    A_CHALLENGE_HR_RACE_DAILY_LOBBY_ENTER,              ///<--- HR Race 일일 로비 진입
    R_CHALLENGE_HR_RACE_DAILY_INGAME_START,             ///<--- HR Race 일일 게임 시작
    A_CHALLENGE_HR_RACE_DAILY_INGAME_START,             ///<--- HR Race 일일 게임 시작
    R_CHALLENGE_HR_RACE_DAILY_INGAME_END,               ///<--- HR Race 일일 게임 끝
    A_CHALLENGE_HR_RACE_DAILY_INGAME_END,               ///<--- HR Race 일일 게임 끝
    R_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER,             ///<--- HR Race 주간 로비 진입
    A_CHALLENGE_HR_RACE_WEEKLY_LOBBY_ENTER,             ///<--- HR Race 주간 로비 진입
    R_CHALLENGE_HR_RACE_WEEKLY_INGAME_START,            ///<--- HR Race 주간 게임 시작
    A_CHALLENGE_HR_RACE_WEEKLY_INGAME_START,            ///<--- HR Race 주간 게임 시작
    R_CHALLENGE_HR_RACE_WEEKLY_INGAME_END,              ///<--- HR Race 주간 게임 끝
    A_CHALLENGE_HR_RACE_WEEKLY_INGAME_END,              ///<--- HR Race 주간 게임 끝
    /// <summary>
    /// N_CHALLENGE_HR_RACE_TURNEND = 8416 and N_CHALLENGE_HR_RACE_BURNING_STATE = 8417 are two lone
    /// members, so the tie-break requests stay even from 8418 onward.
    /// </summary>
    N_CHALLENGE_HR_RACE_TURNEND,                        ///<--- HR Race 인게임 투구/배팅 종료
    N_CHALLENGE_HR_RACE_BURNING_STATE,                  ///<--- HR Race 버닝 타임 진입
    /// <summary>
    /// The tie-break codes repeat the HR Race layout 14 values higher: daily lobby is 8418 against
    /// 8404, the weekly end answer 8429 against 8415, and the turn end 8430 against 8416. Tie-break
    /// has no counterpart to the burning-state code.
    /// </summary>
    R_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER,            ///<--- TieBreak 일일 로비 진입
    A_CHALLENGE_TIE_BREAK_DAILY_LOBBY_ENTER,            ///<--- TieBreak 일일 로비 진입
    R_CHALLENGE_TIE_BREAK_DAILY_INGAME_START,           ///<--- TieBreak 일일 게임 시작
    A_CHALLENGE_TIE_BREAK_DAILY_INGAME_START,           ///<--- TieBreak 일일 게임 시작
    R_CHALLENGE_TIE_BREAK_DAILY_INGAME_END,             ///<--- TieBreak 일일 게임 끝
    A_CHALLENGE_TIE_BREAK_DAILY_INGAME_END,             ///<--- TieBreak 일일 게임 끝
    R_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER,           ///<--- TieBreak 주간 로비 진입
    A_CHALLENGE_TIE_BREAK_WEEKLY_LOBBY_ENTER,           ///<--- TieBreak 주간 로비 진입
    R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START,          ///<--- TieBreak 주간 게임 시작
    A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_START,          ///<--- TieBreak 주간 게임 시작
    R_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END,            ///<--- TieBreak 주간 게임 끝
    A_CHALLENGE_TIE_BREAK_WEEKLY_INGAME_END,            ///<--- TieBreak 주간 게임 끝
    N_CHALLENGE_TIE_BREAK_TURNEND,                      ///<--- TieBreak 인게임 투구/배팅 종료
    /// <summary>
    /// N_CHALLENGE_FORCE_QIUT = 8431. Together with the tie-break turn end at 8430 it forms a
    /// second run of two lone members, so the weekly pairs that follow start on 8432.
    /// </summary>
    N_CHALLENGE_FORCE_QIUT,                                 ///<--  Challenge 종료,
    /// <summary>
    /// The play count purchase pair is 8432/8433, the user rank pair 8434/8435 and the former
    /// ranker pair 8436/8437. The same value is used for both modes.
    /// </summary>
    R_CHALLENGE_WEEKLY_BUY_PLAY_COUNT,                  ///<--- HR Race, TieBreak 주간 게임 횟수 구매
    A_CHALLENGE_WEEKLY_BUY_PLAY_COUNT,                  ///<--- HR Race, TieBreak 주간 게임 횟수 구매
    R_CHALLENGE_WEEKLY_USER_RANK,                       ///<--- HR Race, TieBreak 주간 유저 자신의 순위
    A_CHALLENGE_WEEKLY_USER_RANK,                       ///<--- HR Race, TieBreak 주간 유저 자신의 순위
    R_CHALLENGE_FORMER_RANKER,                          ///<--- HR Race, TieBreak 주간 전주차 우승자 정보
    A_CHALLENGE_FORMER_RANKER,                          ///<--- HR Race, TieBreak 주간 전주차 우승자 정보
    //--------------------------------------------------------------------
    // Hall  Of fame---------> Hall  Of fame section <--------
    R_MISSION_HOF,                                 ///<-- request  : HOF 정보 <=
    /// <summary>
    /// A_MISSION_HOF = 8439. The hall of fame pair has no base of its own and follows the challenge
    /// codes, with R_MISSION_HOF taking 8438. It therefore lies far from the mission block at 8000
    /// to 8015 and shifts whenever a challenge member is added or removed.
    /// </summary>
    A_MISSION_HOF,                                 ///<-- allow    : HOF 정보  =>

    // Outbreak
    N_MISSION_OUTBREAK_REWARD = 9000,
    /// <summary>
    /// N_COMMAND_CHEAT = 9001, one above the explicit 9000 on N_MISSION_OUTBREAK_REWARD. These two
    /// are the highest values in the enum, and the 9000 base leaves 8440 to 8999 unused between
    /// them and the challenge codes.
    /// </summary>
    N_COMMAND_CHEAT,
};
}
