/*
 * Wraps a list of RoomInfo so callers can read a page's rooms without exceptions: Add skips null,
 * and Get and Find return null for an out-of-range index or an unknown roomID.
 */
using System;
using System.Collections.Generic;

namespace Championship
{
	//-- Desc : the rooms of one lobby page
	public class RoomList
	{
		private List<RoomInfo>	rooms;

		public RoomList(int capacity = 0)
		{
			rooms = new List<RoomInfo>(capacity);
		}
		public RoomInfo this[int i] { get { return Get(i); } }
		public Int32 Count { get { return rooms.Count; } }

		public void Clear()
		{
			rooms.Clear();
		}
		public void Add(RoomInfo room)
		{
			if (room == null)
				return;

			rooms.Add(room);
		}
		public RoomInfo Get(int index)
		{
			return (index < 0 || index >= Count) ? null : rooms[index];
		}
		public RoomInfo Find(int roomID)
		{
			foreach (RoomInfo room in rooms)
			{
				// If two rooms share an ID, the one added first is returned.
				if (room.roomID == roomID)
					return room;
			}
			return null;
		}
	}
}
