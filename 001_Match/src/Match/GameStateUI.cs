using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	/// <summary>
	/// 게임 상태별 UI 컨트롤 클래스..
	/// </summary>
	public class GameStateUI : IGameStateUI
	{
		protected List<IGameStateUI> gsUIs = new List<IGameStateUI>();

		/// <summary>
		/// 개별 UI 추가..
		/// </summary>
		public void Add(IGameStateUI gsUI)
		{
			if(null == gsUI) return;
			this.gsUIs.Add(gsUI);
		}

		/// <summary>
		/// 개별 UI 전체 제거..
		/// </summary>
		public void Clear()
		{
			this.gsUIs.Clear();
		}

		/// <summary>
		/// 개별 UI 삭제..
		/// </summary>
		public void Del(IGameStateUI gsUI)
		{
			if(null == gsUI) return;
			this.gsUIs.Remove(gsUI);
		}

		/// <summary>
		/// 개별 UI 활성화 여부..
		/// </summary>
		public bool isActive{ get { return true; } }

		/// <summary>
		/// 게임 상태 변경시 등록된 개별 UI 진입 처리..
		/// </summary>
		public void OnEnter(GameStateType type)
		{
			foreach(IGameStateUI gsUI in this.gsUIs)
			{
				if(null == gsUI) continue;
				gsUI.OnEnter(type);
			}
		}

		/// <summary>
		/// 등록된 개별 UI 업데이트 처리..
		/// </summary>
		public void OnUpdate(GameStateType type)
		{
			foreach(IGameStateUI gsUI in this.gsUIs)
			{
				if(null == gsUI) continue;
				if(false == gsUI.isActive) continue;
				gsUI.OnUpdate(type);
			}
		}

		/// <summary>
		/// 등록된 개별 UI 종료 처리..
		/// </summary>
		public void OnExit(GameStateType type)
		{
			foreach(IGameStateUI gsUI in this.gsUIs)
			{
				if(null == gsUI) continue;
				if(false == gsUI.isActive) continue;
				gsUI.OnExit(type);
			}
		}
	}
}
