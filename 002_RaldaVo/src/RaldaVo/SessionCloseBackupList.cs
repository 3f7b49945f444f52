/*
 * Serializable wrapper around a linked list of SessionCloseReqBackup entries; the constructor
 * assigns a fresh empty list.
 */
using System;
using System.Collections.Generic;

namespace RaldaVo
{
	[Serializable]
	public class SessionCloseBackupList {
	    public LinkedList<SessionCloseReqBackup> list = new LinkedList<SessionCloseReqBackup>();

	    public SessionCloseBackupList(){
	        list = new LinkedList<SessionCloseReqBackup>();
	    }
	}
}
