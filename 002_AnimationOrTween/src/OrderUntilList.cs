/*
 * Merges server and local prop lists: local entries whose propId matches a server entry are
 * removed from localId during the scan, and the local entries left are appended.
 */
using UnityEngine;
using System.Collections.Generic;

public class OrderUntilList {


	 public static List<Prop> OrderPropId( List<Prop> serverId,List<Prop> localId) 
	{
		
		List<Prop> vo = new List<Prop>();
		
		//服务器的数据全部显示
		vo = serverId;

		//循环服务器的数据，当有服务器数据时，删除本地列表内的相同Id数据；
		for (int i=0; i<serverId.Count; i++) {
			for (int j=0; j<localId.Count; j++) {

				//服务器的数据在本地存在，删除
				if (serverId[i].propId==localId[j].propId) {
						//删除掉重复的Id
						localId.Remove(localId[j]);
				}
			}
		}
		
		//服务器无数据时插入本地数据
		for (int i=0; i<localId.Count; i++) {
			
			// vo is the serverId list itself, so the caller's server list grows by these local
			// entries.
			vo.Add(localId[i]);
			
		}


		return vo;
	}


}
