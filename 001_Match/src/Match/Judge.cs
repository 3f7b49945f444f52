/*
 * Drives one umpire model through the match. Initialize binds the Animator and hands this Judge to
 * every JudgeStateMachineBase behaviour on it. It then builds the parameter wrapper, finds
 * "Root_Dummy" and its pelvis and shadow children, places the model and adds the head-look
 * component, and maps the dummy's bones by name. Update turns the umpire toward the ball each
 * frame. Reset restores flags and the basic pose between plays, and SetTurnResult and SetOut turn
 * pitch and base outcomes into animator triggers. Initialize has to succeed before Reset,
 * SetTurnResult, SetOut or the footstep methods are called, because they use parameter,
 * HeadLookComponent and the found children without null checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Match.AI;

namespace Match
{
    public class Judge
    {
        //--------------------------------------------------------------
        private GameManager gameMgr;

        // 심판 본 제
        public Dictionary<string, GameObject> hashBone;
        //--------------------------------------------------------------
        public Judge(GameManager gm)
        {
            // Kept only so Reset can read the current batter's handedness through playerMgr.
            gameMgr = gm;
        }

        // 플레이어 모델링
        public GameObject playerObject { get; private set; }

        public GameObject playerRootDummy { get; set; }

        // 그림자 - 보류
        public GameObject playerFootStep { get; set; }

        public GameObject playerShadow { get; set; }

        // 선수 Animator Component
        public Animator animator { get; set; }

        // Animator 컨트롤 파라미터
        public PlayerAnimationParameter parameter { get; set; }

        public E_PLAYER_POSITION playerRole { get; set; }

        // 시선처리 컴포넌트
        public AIHeadLookAt HeadLookComponent { get; set; }

        //제구상황 체크
        public bool isCompete { get; set; }

        /// <summary>
        /// Returns false only when the GameObject has no Animator; in that case none of the later
        /// setup runs and parameter stays as it was.
        /// </summary>
        public bool Initialize(E_PLAYER_POSITION eRole, GameObject go, bool bTool = false)
        {
            playerRole = eRole;

            playerObject = go;

            animator = playerObject.GetComponent<Animator>();

            if (null == animator)
            {
                Debug.LogError(string.Format("Player.Initialize() Not found Animator Component! : {0} / eRole({1})", playerObject.name, playerRole));
                return false;
            }

            // StateMachine Behavior 추가
            JudgeStateMachineBase[] stateMachine = animator.GetBehaviours<JudgeStateMachineBase>();

            // Each behaviour gets this Judge, so state-machine callbacks can reach the same
            // parameter and model as the methods below.
            if (null != stateMachine)
            {
                for (int nIndex = 0; nIndex < stateMachine.Length; ++nIndex)
                {
                    stateMachine[nIndex].Initialize(this);
                }
            }

            parameter = null;

            // A fresh wrapper is built on every Initialize, so it always points at the Animator
            // just found.
            parameter = new PlayerAnimationParameter(animator);


            // 새로추가한  RootDummy
            playerRootDummy = playerObject.gameObject.transform.Find("Root_Dummy").gameObject;

            // 새로추가한 Footstep
            Transform[] tList = playerRootDummy.GetComponentsInChildren<Transform>();
            // If several descendants share one of these names, the last one visited wins. A
            // missing "Bip001 Pelvis" leaves playerFootStep null, which GetFootStepPos and
            // RepositionFootStep dereference.
            foreach (Transform root in tList)
            {
                if (root.name.Equals("Bip001 Pelvis"))
                {
                    playerFootStep = root.gameObject;
                }
                if (root.name.Equals("ShadowPlane"))
                {
                    playerShadow = root.gameObject;
                }
            }

            // Positioning comes before LoadBiped, and LoadBiped needs playerRootDummy, which is
            // assigned above.
            SetDefaultPosition();

            HeadLookComponent = go.AddComponent<AIHeadLookAt>();

            LoadBiped();
            return true;
        }


        //매 프레임 마다 
        public void Update()
        {
            if (null != playerObject)
            {
                UpdateShadow();
            }

            // 머리 회전
            if (null != HeadLookComponent &&
                HeadLookComponent.enabled)
            {
                //공 방향을 본다
                Vector3 targetPos = Instance.Ball.position;
                // The head target keeps the ball's real height, while the body turn below works on
                // a flattened copy.
                HeadLookComponent.TargetPos = targetPos;

                // 2016.11.22 심판이 공 방향을 보게끔 수정해달라는 요청
                // 심판의 헤드트랜스폼이 본 회전을 적용받지 않는 버그，회전축으로 회전시켜주기로 변경

                targetPos.y = 0.0f;

                // With the target's y at 0, the body stays close to upright and turns mainly
                // around the vertical axis instead of tilting toward a ball in the air.
                playerObject.gameObject.transform.LookAt(targetPos);
            }

        }
        public void Pause()
        {
            if (animator != null)
            {
                // Speed 0 freezes the current pose. UnPause always restores speed 1, not whatever
                // speed was set before the pause.
                animator.speed = 0f;
            }
        }

        public void UnPause()
        {
            if (animator != null)
            {
                animator.speed = 1f;
            }
        }

        //그림자 위치 갱신
        void UpdateShadow()
        {
        }

        /// <summary>
        /// Passing bTurnEnd = true keeps the umpire where the play left him; the default snaps him
        /// back to his role's default spot.
        /// </summary>
        public void Reset(bool bTurnEnd = false)
        {
            // 제구 상황 리셋
            isCompete = false;

            parameter.SetBool(E_PARAMETER_JUDGE.bMoveComplete.ToString(), 0);
            parameter.SetBool(E_PARAMETER_JUDGE.bThrow.ToString(), 0);


            // While this is off, Update neither moves the head nor turns the body toward the ball.
            HeadLookComponent.enabled = false;

            if (playerRole == E_PLAYER_POSITION.ePP_JUDGE_H)
            {
                // The home-plate umpire's stance follows the current batter's side, passed as 1 or
                // 0.
                parameter.SetBool(E_PARAMETER_JUDGE.bLeft.ToString(), gameMgr.playerMgr.batter.isLeftHand ? 1 : 0);

                ForcePlayAnimation("JUDGEMENT.Process.CH_basic");
            }
            else
            {
                ForcePlayAnimation("JUDGEMENT.Process.JD_basic");
            }

            if (bTurnEnd == false)
            {
                SetDefaultPosition();
            }
        }


        /// <summary>
        /// 강제로 애니메이션 플레이
        /// </summary>
        /// <param name="szStateName"></param>
        public void ForcePlayAnimation(string szStateName)
        {
            if (animator == null)
            {
                Debug.LogError("animator == null");
                return;
            }

            // Layer 0 with a full "Layer.SubState.State" path; the state restarts immediately
            // without blending.
            animator.Play(szStateName, 0);
        }


        //내부에서 사용
        public void RepositionRootDummy()
        {
            // Moves the whole model to where the animated dummy ended up, then zeroes the dummy's
            // local offset so the mesh stays visually in place. SetPosition replaces the height
            // with the floor height.
            SetPosition(playerRootDummy.transform.position);

            playerRootDummy.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// 풋스텝 포지션 반환
        /// </summary>
        /// <returns></returns>
        public Vector3 GetFootStepPos()
        {
            return playerFootStep.transform.position;
        }

        /// <summary>
        /// 심판을 풋스텝에 맞게 정렬
        /// </summary>
        /// <param name="bForce"></param>
        public void RepositionFootStep(bool bForce = false)
        {
            Vector3 v3FootStepPos = playerFootStep.transform.position;
            // Height is dropped so only the pelvis's ground-plane location is carried over;
            // SetPosition then finds the floor under it.
            v3FootStepPos.y = 0.0f;

            SetPosition(v3FootStepPos, bForce);
            playerFootStep.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// Global Set Position
        /// 포지션 셋팅
        /// </summary>
        /// <param name="vPosition"></param>
        public void SetPosition(Vector3 vPosition, bool bForce = false)
        {
            // Only x is tested; a NaN in y or z passes through to the raycast.
            if (float.IsNaN(vPosition.x))
            {
                Debug.LogError("Position Error : {NaN, NaN, NaN}");
                return;
            }

            // 바닥 체크
            RaycastHit hit;
            // The ray is cast straight down from y = 100 for 200 units, so floors between y = 100
            // and y = −100 on the Floor layer are found. For example, input (3, 7, 5) with a floor
            // hit at y 0.2 gives (3, 0.25, 5). With no hit, input (3, −2, 5) gives (3, 0.05, 5).
            Vector3 vHeight = new Vector3(vPosition.x, 100f, vPosition.z);
            Vector3 v3Result = vPosition;

            int layerMask = PhysicsUtil.MakeLayer(GameObjectLayer.Floor);
            if (Physics.Raycast(vHeight, new Vector3(0f, -1f, 0f), out hit, 200f, layerMask))
            {
                v3Result = hit.point;
            }
            v3Result.y = v3Result.y < 0f ? 0f : v3Result.y;
            v3Result.y += 0.05f;

            if (playerObject != null)
                playerObject.gameObject.transform.position = v3Result;
        }

        /// <summary>
        /// Default Position 値 설정
        /// </summary>
        public void SetDefaultPosition()
        {
            if (playerObject == null)
                return;

            // All four umpire roles face home plate; any other role keeps whatever rotation the
            // model already had.
            playerObject.gameObject.transform.position = MatchUtility.GetDefaultPosition(playerRole);
            switch (playerRole)
            {
                case E_PLAYER_POSITION.ePP_JUDGE_1B:
                    playerObject.gameObject.transform.LookAt(MatchUtility.GetBasePos(BaseType.Base_H));
                    break;
                case E_PLAYER_POSITION.ePP_JUDGE_2B:
                    playerObject.gameObject.transform.LookAt(MatchUtility.GetBasePos(BaseType.Base_H));
                    break;
                case E_PLAYER_POSITION.ePP_JUDGE_3B:
                    playerObject.gameObject.transform.LookAt(MatchUtility.GetBasePos(BaseType.Base_H));
                    break;
                case E_PLAYER_POSITION.ePP_JUDGE_H:
                    playerObject.gameObject.transform.LookAt(MatchUtility.GetBasePos(BaseType.Base_H));
                    break;
            }

        }

        /// <summary>
        /// 타석결과에 대한 판정 설정
        /// </summary>
        /// <param name="result"></param>
        public void SetTurnResult(TurnResult result, bool bBallCount = true)
        {
            // Only strike, strikeout, foul and the ball family (ball, walk, hit-by-pitch) fire a
            // trigger. The other listed results, and any unlisted value, leave the animator
            // untouched; base calls go through SetOut.
            switch (result)
            {
                case TurnResult.Strike:
                    parameter.SetTrigger(E_PARAMETER_JUDGE.tStrike.ToString());
                    break;
                case TurnResult.StrikeOut:
                    parameter.SetTrigger(E_PARAMETER_JUDGE.tSO.ToString());
                    break;
                case TurnResult.Foul:
                    parameter.SetTrigger(E_PARAMETER_JUDGE.tFoul.ToString());
                    break;
                case TurnResult.Ball:
                case TurnResult.BaseOnBalls:
                case TurnResult.HitByPitch:
                    parameter.SetTrigger(E_PARAMETER_JUDGE.tBall.ToString());
                    break;
                case TurnResult.Out:
                    break;
                case TurnResult.Safe:
                    break;
                case TurnResult.GroundRuleDouble:
                    break;
                case TurnResult.SoloHomerun:
                    break;
                case TurnResult.TwoRunHomerun:
                    break;
                case TurnResult.ThreeRunHomerun:
                    break;
                case TurnResult.Grandslam:
                    break;
            }
        }

        public void SetOut(bool bOut)
        {
            // isCompete picks the Dynamic or Normal variant of the out or safe trigger, and Reset
            // sets it back to false.
            if (bOut == true)
                parameter.SetTrigger((isCompete == true) ? E_PARAMETER_JUDGE.tOut_Dynamic.ToString() : E_PARAMETER_JUDGE.tOut_Normal.ToString());
            else
                parameter.SetTrigger((isCompete == true) ? E_PARAMETER_JUDGE.tSafe_Dynamic.ToString() : E_PARAMETER_JUDGE.tSafe_Normal.ToString());
        }
        /// <summary>
        /// 코치의 체형을 설정 하기 위해
        /// </summary>
        /// <param name="nScaleID"></param>
        public void LoadScaleData(int nScaleID)
        {
        }




        /// <summary>
        /// Called once per visited child by IterateChildren.
        /// </summary>
        public delegate void ChildHandler(GameObject child);

        /// <summary>
        /// The dictionary is created only once and cleared on every call. Root_Dummy is added
        /// first, so a descendant with that same name cannot replace it.
        /// </summary>
        public void LoadBiped()
        {
            if (hashBone == null)
                hashBone = new Dictionary<string, GameObject>();

            hashBone.Clear();

            hashBone.Add("Root_Dummy", playerRootDummy);

            IterateChildren(playerRootDummy, CHCallBack, true);
        }

        public void IterateChildren(GameObject gameObject, ChildHandler childHandler, bool recursive)
        {
            // iterate over every child being careful not
            // to assume the length of children remains constant
            DoIterate(gameObject, childHandler, recursive);
        }

        /// <summary>
        /// Pre-order, depth-first walk: each child is handled, then its whole subtree, then its
        /// next sibling. Root_Dummy &gt; A &gt; A1 plus Root_Dummy &gt; B is visited as A, A1, B;
        /// the root itself is not passed to the handler.
        /// </summary>
        private void DoIterate(GameObject gameObject, ChildHandler childHandler, bool recursive)
        {
            int i = 0;
            Transform child = null;
            for (i = 0; i < gameObject.transform.childCount; i++)
            {
                child = gameObject.transform.GetChild(i);
                childHandler(child.gameObject);
                
                if (recursive)
                {
                    DoIterate(child.gameObject, childHandler, true);
                }
            }
        }

        /// <summary>
        /// When names repeat, the first bone in traversal order is kept and later ones are skipped,
        /// so Add never throws on a duplicate key.
        /// </summary>
        void CHCallBack(GameObject child)
        {
            if (!hashBone.ContainsKey(child.name))
            {
                hashBone.Add(child.name, child);
            }
        }
    }
}
