/*
 * Keeps every data-table container in one process-wide instance and loads them together. Each
 * container is created by a field initializer when the private constructor runs. That happens
 * once, while the static Instance is initialized, so the containers exist from first access, but
 * before loadAll only their constructors have run. loadAll then calls loadDataFromBin on every
 * container, one after another, in the same order the fields are declared. Callers reach a table
 * through GameDataManager.Instance and the matching public field.
 */
using UnityEngine;

namespace Data.Containers
{
	public class GameDataManager
	{
		/// <summary>
		/// Field initializers run in declaration order inside the private constructor. A new table
		/// needs both a field here and a matching loadDataFromBin call in loadAll; without the
		/// call, its container stays as its constructor left it.
		/// </summary>
		public t_res_checkContainer t_res_checkContainer = new t_res_checkContainer ();
		public t_code_awardContainer t_code_awardContainer = new t_code_awardContainer ();
		public t_itemContainer t_itemContainer = new t_itemContainer ();
		public t_deviceContainer t_deviceContainer = new t_deviceContainer ();
		public t_scriptContainer t_scriptContainer = new t_scriptContainer ();
		public t_sign_inContainer t_sign_inContainer = new t_sign_inContainer ();
		public t_player_filterContainer t_player_filterContainer = new t_player_filterContainer ();
		public t_platformlimitContainer t_platformlimitContainer = new t_platformlimitContainer ();
		public t_platform_pay_idContainer t_platform_pay_idContainer = new t_platform_pay_idContainer ();
		public t_server_functionContainer t_server_functionContainer = new t_server_functionContainer ();
		public t_notifyContainer t_notifyContainer = new t_notifyContainer ();
		public t_daygiftContainer t_daygiftContainer = new t_daygiftContainer ();
		public t_timegiftContainer t_timegiftContainer = new t_timegiftContainer ();
		public t_shareContainer t_shareContainer = new t_shareContainer ();
		public t_share_typeContainer t_share_typeContainer = new t_share_typeContainer ();
		public t_mailContainer t_mailContainer = new t_mailContainer ();
		public t_soldierContainer t_soldierContainer = new t_soldierContainer ();
		public t_herolistContainer t_herolistContainer = new t_herolistContainer ();
		public t_restraintContainer t_restraintContainer = new t_restraintContainer ();
		public t_buildingContainer t_buildingContainer = new t_buildingContainer ();
		public t_outputContainer t_outputContainer = new t_outputContainer ();
		public t_expContainer t_expContainer = new t_expContainer ();
		public t_buildContainer t_buildContainer = new t_buildContainer ();
		public t_exerciseContainer t_exerciseContainer = new t_exerciseContainer ();
		public t_guardContainer t_guardContainer = new t_guardContainer ();
		public t_guardTroopContainer t_guardTroopContainer = new t_guardTroopContainer ();
		public t_battleButtonContainer t_battleButtonContainer = new t_battleButtonContainer ();
		public t_landNameContainer t_landNameContainer = new t_landNameContainer ();
		public t_buffContainer t_buffContainer = new t_buffContainer ();
		public t_iconListContainer t_iconListContainer = new t_iconListContainer ();
		public t_starDesContainer t_starDesContainer = new t_starDesContainer ();
		public t_buttonContainer t_buttonContainer = new t_buttonContainer ();
		public t_icon_buildingContainer t_icon_buildingContainer = new t_icon_buildingContainer ();
		public t_propContainer t_propContainer = new t_propContainer ();
		public t_skillContainer t_skillContainer = new t_skillContainer ();
		public t_skillEffectContainer t_skillEffectContainer = new t_skillEffectContainer ();
		public t_skillResearchContainer t_skillResearchContainer = new t_skillResearchContainer ();
		public t_unionContainer t_unionContainer = new t_unionContainer ();
		public t_npcCityInfoContainer t_npcCityInfoContainer = new t_npcCityInfoContainer ();
		public t_taskContainer t_taskContainer = new t_taskContainer ();
		public t_recruitContainer t_recruitContainer = new t_recruitContainer ();
		public t_payContainer t_payContainer = new t_payContainer ();
		public t_chronicleContainer t_chronicleContainer = new t_chronicleContainer ();
		public t_random_eventContainer t_random_eventContainer = new t_random_eventContainer ();
		public t_marqueeContainer t_marqueeContainer = new t_marqueeContainer ();
		public t_event_refreshContainer t_event_refreshContainer = new t_event_refreshContainer ();
		public t_event_cardContainer t_event_cardContainer = new t_event_cardContainer ();
		public t_Interstellar_caravanContainer t_Interstellar_caravanContainer = new t_Interstellar_caravanContainer ();
		public t_caravan_refreshContainer t_caravan_refreshContainer = new t_caravan_refreshContainer ();
		public t_battle_sceneContainer t_battle_sceneContainer = new t_battle_sceneContainer ();
		public t_guard_randomContainer t_guard_randomContainer = new t_guard_randomContainer ();
		public t_ui_musicContainer t_ui_musicContainer = new t_ui_musicContainer ();
		public t_back_musicContainer t_back_musicContainer = new t_back_musicContainer ();
		public t_newbieContainer t_newbieContainer = new t_newbieContainer ();
		public t_newbie_stepContainer t_newbie_stepContainer = new t_newbie_stepContainer ();
		public t_newbie_dataContainer t_newbie_dataContainer = new t_newbie_dataContainer ();
		public t_battle_effectContainer t_battle_effectContainer = new t_battle_effectContainer ();
		public t_battle_buffContainer t_battle_buffContainer = new t_battle_buffContainer ();
		public t_sensitive_wordContainer t_sensitive_wordContainer = new t_sensitive_wordContainer ();
		public t_platform_check_scriptContainer t_platform_check_scriptContainer = new t_platform_check_scriptContainer ();
		public t_channelContainer t_channelContainer = new t_channelContainer ();
		public t_cdkContainer t_cdkContainer = new t_cdkContainer ();
		public t_languageContainer t_languageContainer = new t_languageContainer ();
		/// <summary>
		/// Last container field; the call list in loadAll ends with the same container, so the two
		/// lists can be compared entry by entry.
		/// </summary>
		public t_anythingContainer t_anythingContainer = new t_anythingContainer ();
		
		/// <summary>
		/// Private, so code outside the class cannot build a second manager with its own separate
		/// set of containers; Instance is the only one.
		/// </summary>
		private GameDataManager ()
		{

		}
		
		/// <summary>
		/// Static readonly: assigned once during type initialization and never reassigned, so every
		/// caller shares the same container objects. The container fields are public and not
		/// readonly, so replacing one through Instance changes it for every caller.
		/// </summary>
		public static readonly GameDataManager Instance = new GameDataManager ();
		
		/// <summary>
		/// Runs each container's loadDataFromBin synchronously on the calling thread, in field
		/// order. Nothing here catches exceptions: if one load throws, the containers after it are
		/// not loaded and the exception reaches the caller. Calling loadAll again repeats every
		/// call; what a second load does to data already present depends on each container.
		/// </summary>
		public void loadAll ()
		{
				// Order matches the field declarations above. A container that needs another's
				// data while loading must come after that container in this list.
				t_res_checkContainer.loadDataFromBin ();
				t_code_awardContainer.loadDataFromBin ();
				t_itemContainer.loadDataFromBin ();
				t_deviceContainer.loadDataFromBin ();
				t_scriptContainer.loadDataFromBin ();
				t_sign_inContainer.loadDataFromBin ();
				t_player_filterContainer.loadDataFromBin ();
				t_platformlimitContainer.loadDataFromBin ();
				t_platform_pay_idContainer.loadDataFromBin ();
				t_server_functionContainer.loadDataFromBin ();
				t_notifyContainer.loadDataFromBin ();
				t_daygiftContainer.loadDataFromBin ();
				t_timegiftContainer.loadDataFromBin ();
				t_shareContainer.loadDataFromBin ();
				t_share_typeContainer.loadDataFromBin ();
				t_mailContainer.loadDataFromBin ();
				t_soldierContainer.loadDataFromBin ();
				t_herolistContainer.loadDataFromBin ();
				t_restraintContainer.loadDataFromBin ();
				t_buildingContainer.loadDataFromBin ();
				t_outputContainer.loadDataFromBin ();
				t_expContainer.loadDataFromBin ();
				t_buildContainer.loadDataFromBin ();
				t_exerciseContainer.loadDataFromBin ();
				t_guardContainer.loadDataFromBin ();
				t_guardTroopContainer.loadDataFromBin ();
				t_battleButtonContainer.loadDataFromBin ();
				t_landNameContainer.loadDataFromBin ();
				t_buffContainer.loadDataFromBin ();
				t_iconListContainer.loadDataFromBin ();
				t_starDesContainer.loadDataFromBin ();
				t_buttonContainer.loadDataFromBin ();
				t_icon_buildingContainer.loadDataFromBin ();
				t_propContainer.loadDataFromBin ();
				t_skillContainer.loadDataFromBin ();
				t_skillEffectContainer.loadDataFromBin ();
				t_skillResearchContainer.loadDataFromBin ();
				t_unionContainer.loadDataFromBin ();
				t_npcCityInfoContainer.loadDataFromBin ();
				t_taskContainer.loadDataFromBin ();
				t_recruitContainer.loadDataFromBin ();
				t_payContainer.loadDataFromBin ();
				t_chronicleContainer.loadDataFromBin ();
				t_random_eventContainer.loadDataFromBin ();
				t_marqueeContainer.loadDataFromBin ();
				t_event_refreshContainer.loadDataFromBin ();
				t_event_cardContainer.loadDataFromBin ();
				t_Interstellar_caravanContainer.loadDataFromBin ();
				t_caravan_refreshContainer.loadDataFromBin ();
				t_battle_sceneContainer.loadDataFromBin ();
				t_guard_randomContainer.loadDataFromBin ();
				t_ui_musicContainer.loadDataFromBin ();
				t_back_musicContainer.loadDataFromBin ();
				t_newbieContainer.loadDataFromBin ();
				t_newbie_stepContainer.loadDataFromBin ();
				t_newbie_dataContainer.loadDataFromBin ();
				t_battle_effectContainer.loadDataFromBin ();
				t_battle_buffContainer.loadDataFromBin ();
				t_sensitive_wordContainer.loadDataFromBin ();
				t_platform_check_scriptContainer.loadDataFromBin ();
				t_channelContainer.loadDataFromBin ();
				t_cdkContainer.loadDataFromBin ();
				t_languageContainer.loadDataFromBin ();
				// Last call. When it returns without throwing, this pass has called
				// loadDataFromBin once on every container above.
				t_anythingContainer.loadDataFromBin ();
		}
		
	}
}
