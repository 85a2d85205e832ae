/*
 * Stores player progress in PlayerPrefs: the current role, the best score, owned roles and item
 * counts. Per-id keys are built by inserting the id into a key pattern. A save without the
 * new-player marker is seeded with a starter role, set as current, and two DJ_3 items.
 */
using UnityEngine;

public class ServiceUtil_Archive {
	public ServiceUtil_Archive(){
		init();
	}

	private static string archive_CurRId="archive_CurRId";
	private static string archive_MaxScore="archive_MaxScore";
	/// <summary>
	/// The id fills {0}, so a role id X is stored under archive_OwnRId_X and an item id X under
	/// archive_OwnIId_X.
	/// </summary>
	private static string archive_OwnRId="archive_OwnRId_{0}";
	private static string archive_OwnIId="archive_OwnIId_{0}";
	private static string archive_newPlayer="archive_newPlayer";

	private void init(){
		if(!PlayerPrefs.HasKey(archive_newPlayer)){
			receiveARole(R.RoleId.R_1);
			setCurRId(R.RoleId.R_1);
			setMaxScore(0);

			receiveItem(R.ItemId.DJ_3, 2);
			PlayerPrefs.SetInt(archive_newPlayer, 1);
		}
	}

	public string getCurRId(){
		return PlayerPrefs.GetString(archive_CurRId);
	}

	public void setCurRId(string RId){
		PlayerPrefs.SetString(archive_CurRId, RId);
	}

	public int getMaxScore(){
		return PlayerPrefs.GetInt(archive_MaxScore, 0);
	}

	public void setMaxScore(int maxScore){
		// Only a positive score above the stored best is written. With 120 stored, 90 is ignored
		// and 150 replaces it.
		if(maxScore>0 && maxScore>getMaxScore()){
			PlayerPrefs.SetInt(archive_MaxScore, maxScore);
		}
	}

	public bool ownRole(string rId){
		return PlayerPrefs.HasKey(string.Format(archive_OwnRId,rId));
	}
		
	public void receiveARole(string rId){
		if(rId!=null && rId.Length>0){
			PlayerPrefs.SetInt(string.Format(archive_OwnRId,rId), 1);
		}
	}

	public int getItem(string itemId){
		return PlayerPrefs.GetInt(string.Format(archive_OwnIId,itemId), 0);
	}

	public void receiveItem(string itemId, int count){
		if(itemId!=null && itemId.Length>0 && count>0){
			// Adds to the existing stock: 2 held plus 3 received stores 5.
			int newCount=getItem(itemId)+count;
			PlayerPrefs.SetInt(string.Format(archive_OwnIId,itemId), newCount);
		}
	}

	public bool useItem(string itemId, int count){
		// Fails without change when the stock is short. With 2 held, asking for 3 returns false,
		// and asking for 1 leaves 1.
		if(itemId!=null && itemId.Length>0 && count>0 && getItem(itemId)>=count){
			int newCount=getItem(itemId)-count;
			PlayerPrefs.SetInt(string.Format(archive_OwnIId,itemId), newCount);
			return true;
		}

		return false;
	}
}
