/*
 * Stores the game state held by GameManager.Instance in the Easy Save 2 file myFile.txt as tagged
 * values, and restores it. GameSave writes single fields under their own names and list entries
 * under a name joined with the index, then writes everything out with writer.Save. GameLoad reads
 * the same tags back into the objects and lists GameManager already holds, walking each list by
 * its current Count. Loading stops early, leaving the remaining fields at their in-memory values,
 * when the file lacks reviewFlag or the first tag of a later section.
 */
using UnityEngine;

public class GameSaveLoad : MonoBehaviour {

	/// <summary>
	/// All values go through one ES2Writer opened on myFile.txt; each tag written here must be read
	/// in GameLoad with the same tag string and the same type.
	/// </summary>
	public void GameSave(){ //최초 시작시 데이터 저장
		//최초 시작시 데이터 저장
		using (ES2Writer writer = ES2Writer.Create("myFile.txt") ) 
		{
			//구글 플레이빌링에서 로드했는지 확인 
			writer.Write(GameManager.Instance.gameInfo.reviewFlag,"reviewFlag");
			//튜토리얼 저장 여부
			writer.Write(GameManager.Instance.gameInfo.tutorialViewFlag,"tutorialViewFlag");

			//광고를 제거했는지 여부
			writer.Write(GameManager.Instance.gameInfo.adChk, "adChk");
			//기본시설 설정했는지 확인(세이브로드 최초 오류 막기)
			writer.Write(GameManager.Instance.gameInfo.firstSet, "firstSet");
			//게임사운드 음소거 동작 여부 체크
			writer.Write(GameManager.Instance.gameInfo.BGMFlag,"BGMFlag");
			//게임효과음 음소거 동작 여부 체크
			writer.Write(GameManager.Instance.gameInfo.soundEffFlag,"soundEffFlag");
			// Tags are the bare field names, so level is read back as int and nowExp, maxExp, dia
			// and ruby as long; renaming a tag on one side only breaks the load.
			writer.Write(GameManager.Instance.gameInfo.level, "level");
			writer.Write(GameManager.Instance.gameInfo.nowExp, "nowExp");
			writer.Write(GameManager.Instance.gameInfo.maxExp, "maxExp");
			writer.Write(GameManager.Instance.gameInfo.dia, "dia");
			writer.Write(GameManager.Instance.gameInfo.ruby, "ruby");

			writer.Write(GameManager.Instance.gameInfo.nowWater, "nowWater");
			writer.Write(GameManager.Instance.gameInfo.maxWater, "maxWater");
			writer.Write(GameManager.Instance.gameInfo.nowDirtyWater, "nowDirtyWater");
			writer.Write(GameManager.Instance.gameInfo.maxDirtyWater, "maxDirtyWater");
			writer.Write(GameManager.Instance.gameInfo.nowHuman, "nowHuman");
			writer.Write(GameManager.Instance.gameInfo.maxHuman, "maxHuman");
			writer.Write(GameManager.Instance.gameInfo.rubyPrice, "rubyPrice");
			// The three wait timers and taxTimer are floats; GameLoad reads them with Read<float>.
			writer.Write(GameManager.Instance.gameInfo.MTOWaitTimer, "MTOWaitTimer");
			writer.Write(GameManager.Instance.gameInfo.bankWaitTimer, "bankWaitTimer");
			writer.Write(GameManager.Instance.gameInfo.stockWaitTimer, "stockWaitTimer");
			writer.Write(GameManager.Instance.gameInfo.buildNeedWater, "buildNeedWater");
			writer.Write(GameManager.Instance.gameInfo.noBuildNeedWaterFlag, "noBuildNeedWaterFlag");
			writer.Write(GameManager.Instance.gameInfo.taxPrice, "taxPrice");
			writer.Write(GameManager.Instance.gameInfo.taxTimer, "taxTimer");

			writer.Write(GameManager.Instance.gameInfo.adDia, "adDia");
			writer.Write(GameManager.Instance.gameInfo.adRuby, "adRuby");

			// List tags join the field name and index with no separator, so entry 2's level is
			// stored as walkHumanInfolevel2; every entry in the list at save time gets its own set
			// of eleven tags.
			for(int i=0; i<GameManager.Instance.walkHumanInfoList.Count; i++){
				writer.Write(GameManager.Instance.walkHumanInfoList[i].criticalDamPrice,		"walkHumanInfocriticalDamPrice"+i);
				writer.Write(GameManager.Instance.walkHumanInfoList[i].criticalDamValue,		"walkHumanInfocriticalDamValue"+i);
				writer.Write(GameManager.Instance.walkHumanInfoList[i].criticalPerPrice,		"walkHumanInfocriticalPerPrice"+i);
				writer.Write(GameManager.Instance.walkHumanInfoList[i].criticalPerValue,		"walkHumanInfocriticalPerValue"+i);
				writer.Write(GameManager.Instance.walkHumanInfoList[i].level,					"walkHumanInfolevel"+i);
				writer.Write(GameManager.Instance.walkHumanInfoList[i].maxExp,					"walkHumanInfomaxExp"+i);
				writer.Write(GameManager.Instance.walkHumanInfoList[i].maxPrice,				"walkHumanInfomaxPrice"+i);
				writer.Write(GameManager.Instance.walkHumanInfoList[i].maxValue,				"walkHumanInfomaxValue"+i);
				writer.Write(GameManager.Instance.walkHumanInfoList[i].minPrice,				"walkHumanInfominPrice"+i);
				writer.Write(GameManager.Instance.walkHumanInfoList[i].minValue,				"walkHumanInfominValue"+i);
				writer.Write(GameManager.Instance.walkHumanInfoList[i].nowExp,					"walkHumanInfonowExp"+i);
			}

			//연구해놓은 레벨 저장
			for(int i=0;i<GameManager.Instance.productionLevelList.Count;i++){
				// The number of productionLevelList tags equals the list's Count when saving, and
				// GameLoad reads back as many as the list holds when loading.
				writer.Write(GameManager.Instance.productionLevelList[i],"productionLevelList"+i);
			}
			for(int i=0;i<GameManager.Instance.researchLevelList.Count;i++){
				writer.Write(GameManager.Instance.researchLevelList[i],"researchLevelList"+i);
			}
			// One int for the whole game, not per slot.
			writer.Write(GameManager.Instance.buildBridgeLevel, "buildBridgeLevel");
			
			//건물 위치 및 수용인구 저장
			for(int i=0; i<GameManager.Instance.buildSlotDataList.Count; i++) {
				// Slot tags put the index in the middle, so slot 3's level is saved as
				// buildSlotDataList3level.
				writer.Write(GameManager.Instance.buildSlotDataList[i].number,"buildSlotDataList"+i+"number");

				writer.Write(GameManager.Instance.buildSlotDataList[i].level, "buildSlotDataList"+i+"level");
				writer.Write(GameManager.Instance.buildSlotDataList[i].needHuman,"buildSlotDataList"+i+"needHuman");
			}

			writer.Write(GameManager.Instance.highWayLevel, "highWayLevel");
			// Bank values use bare names such as interestPer and existFlag with no buildBank
			// prefix, so they share one tag space with the gameInfo fields above and must not
			// reuse those names.
			writer.Write(GameManager.Instance.buildBank.interestPer, "interestPer");
			writer.Write(GameManager.Instance.buildBank.InDia,"InDia");

			writer.Write(GameManager.Instance.buildBank.moreDia,"moreDia");
			writer.Write(GameManager.Instance.buildBank.capitalPer,"capitalPer");
			writer.Write(GameManager.Instance.buildBank.capitalDia,"capitalDia");
			writer.Write(GameManager.Instance.buildBank.capitalUpgradePrice,"capitalUpgradePrice");
			writer.Write(GameManager.Instance.buildBank.capitalUpgradeFlag,"capitalUpgradeFlag");

			writer.Write(GameManager.Instance.buildBank.existFlag,"existFlag");
			writer.Write(GameManager.Instance.buildBank.bankInfoTime,"bankInfoTime");
			
			//투자 저장
			for(int i=0; i<GameManager.Instance.stockInfoList.Count; i++) {
				// GameLoad reads all three stock values back with Read<int>.
				writer.Write(GameManager.Instance.stockInfoList[i].currentPrice,"stockInfoList"+i+"currentPrice");
				writer.Write(GameManager.Instance.stockInfoList[i].myStockCount,"stockInfoList"+i+"myStockCount");
				writer.Write(GameManager.Instance.stockInfoList[i].myStockAvgPrice,"stockInfoList"+i+"myStockAvgPrice");
			}

			//부지개발 레벨저장
			for(int i=0; i<GameManager.Instance.placeBuyList.Count; i++) {
				// Only each place's level is stored; its other fields are left to whatever the
				// running game sets.
				writer.Write(GameManager.Instance.placeBuyList[i].level,"placeBuyList"+i+"level");
			}

			//부지개발 레벨 1 ~ 9 저장
			for(int i=0;i<GameManager.Instance.place_1_LevelList.Count; i++){
				// Each of the nine place level lists has its own prefix, so the first entry of the
				// fourth list is place_4_LevelList0.
				writer.Write(GameManager.Instance.place_1_LevelList[i],"place_1_LevelList"+i);
			}
			for(int i=0;i<GameManager.Instance.place_2_LevelList.Count; i++){
				writer.Write(GameManager.Instance.place_2_LevelList[i],"place_2_LevelList"+i);
			}
			for(int i=0;i<GameManager.Instance.place_3_LevelList.Count; i++){
				writer.Write(GameManager.Instance.place_3_LevelList[i],"place_3_LevelList"+i);
			}
			for(int i=0;i<GameManager.Instance.place_4_LevelList.Count; i++){
				writer.Write(GameManager.Instance.place_4_LevelList[i],"place_4_LevelList"+i);
			}
			for(int i=0;i<GameManager.Instance.place_5_LevelList.Count; i++){
				writer.Write(GameManager.Instance.place_5_LevelList[i],"place_5_LevelList"+i);
			}
			for(int i=0;i<GameManager.Instance.place_6_LevelList.Count; i++){
				writer.Write(GameManager.Instance.place_6_LevelList[i],"place_6_LevelList"+i);
			}
			for(int i=0;i<GameManager.Instance.place_7_LevelList.Count; i++){
				writer.Write(GameManager.Instance.place_7_LevelList[i],"place_7_LevelList"+i);
			}
			for(int i=0;i<GameManager.Instance.place_8_LevelList.Count; i++){
				writer.Write(GameManager.Instance.place_8_LevelList[i],"place_8_LevelList"+i);
			}
			for(int i=0;i<GameManager.Instance.place_9_LevelList.Count; i++){
				writer.Write(GameManager.Instance.place_9_LevelList[i],"place_9_LevelList"+i);
			}

			//쿠폰이 등록되었는지 저장
			for(int i=0; i< GameManager.Instance.cooponFlagList.Count; i++){
				// GameLoad tests for cooponFlagList0 before reading this section, so if this list
				// is empty when saving, that tag is absent and loading stops before coupons and
				// every later section.
				writer.Write(GameManager.Instance.cooponFlagList[i],"cooponFlagList"+i);
			}

			for(int i=0; i<GameManager.Instance.planetInfoList.Count; i++){
				// planetInfoList0BuyPrice is the marker GameLoad checks before reading any planet
				// entry; BuyChk is a string, the Per values are floats and the prices are longs.
				writer.Write(GameManager.Instance.planetInfoList[i].BuyPrice, "planetInfoList"+i+"BuyPrice");
				writer.Write(GameManager.Instance.planetInfoList[i].BuyChk, "planetInfoList"+i+"BuyChk");
				
				writer.Write(GameManager.Instance.planetInfoList[i].oZonePer, "planetInfoList"+i+"oZonePer");
				writer.Write(GameManager.Instance.planetInfoList[i].oZonePrice, "planetInfoList"+i+"oZonePrice");

				writer.Write(GameManager.Instance.planetInfoList[i].waterPer, "planetInfoList"+i+"waterPer");
				writer.Write(GameManager.Instance.planetInfoList[i].waterPrice, "planetInfoList"+i+"waterPrice");

				writer.Write(GameManager.Instance.planetInfoList[i].groundPer, "planetInfoList"+i+"groundPer");
				writer.Write(GameManager.Instance.planetInfoList[i].groundPrice, "planetInfoList"+i+"groundPrice");

				writer.Write(GameManager.Instance.planetInfoList[i].forestPer, "planetInfoList"+i+"forestPer");
				writer.Write(GameManager.Instance.planetInfoList[i].forestPrice, "planetInfoList"+i+"forestPrice");

				writer.Write(GameManager.Instance.planetInfoList[i].myPlanetPrice, "planetInfoList"+i+"myPlanetPrice");
				writer.Write(GameManager.Instance.planetInfoList[i].systemPlanetPrice, "planetInfoList"+i+"systemPlanetPrice");
			}

			//연구해놓은 레벨 저장
			for(int i=0;i<GameManager.Instance.productionDronLevelList.Count;i++){
				// productionDronLevelList0 gates this section in GameLoad the same way as the
				// coupon and planet markers.
				writer.Write(GameManager.Instance.productionDronLevelList[i],"productionDronLevelList"+i);
			}
			// The count of tips already shown; GameLoad checks that this tag exists before reading
			// it.
			writer.Write(GameManager.Instance.gameInfo.tipNum, "tipNum");

			for(int i=0;i<GameManager.Instance.researchTravelLevelList.Count;i++){
				// researchTravelLevelList0 gates both this list and the touristList read in
				// GameLoad.
				writer.Write(GameManager.Instance.researchTravelLevelList[i],"researchTravelLevelList"+i);
			}

			for(int i=0; i< GameManager.Instance.touristList.Count; i++){
				// Tags use a capital D, touristList0Dia, and GameLoad reads them as int.
				writer.Write(GameManager.Instance.touristList[i].dia, "touristList"+i+"Dia");
			}

			// Writes all collected values to myFile.txt; the save log below runs only after the
			// using block has finished.
			writer.Save();
		}
		Debug.Log("★ 게임 저장 ★");
	}

	/// <summary>
	/// Assigns loaded values directly into GameManager's existing objects and list entries and
	/// never adds entries, so each list must already hold its saved length before this is called.
	/// </summary>
	public void GameLoad(){ //최초 시작시 데이터 로드
		//최초 시작시 데이터 로드
		if(ES2.Exists("myFile.txt")) {			
			// Every early return below leaves the using block, which disposes the reader, and
			// skips the final load log.
			using (ES2Reader reader = ES2Reader.Create("myFile.txt") ) {

				// A file with no reviewFlag tag counts as holding no usable save, so nothing is
				// changed and every field keeps its default.
				if( ES2.Exists( "myFile.txt?tag=reviewFlag" ) == false ) {
					return;
				}
				//구글 플레이빌링에서 로드했는지 확인
				GameManager.Instance.gameInfo.reviewFlag = reader.Read<bool>("reviewFlag");
				//튜토리얼 저장 여부
				GameManager.Instance.gameInfo.tutorialViewFlag = reader.Read<bool>("tutorialViewFlag");

				//광고를 제거했는지 여부
				GameManager.Instance.gameInfo.adChk = reader.Read<string>("adChk");

				//기본시설 설정했는지 확인(세이브로드 최초 오류 막기)
				GameManager.Instance.gameInfo.firstSet = reader.Read<bool>("firstSet");
				//게임사운드 음소거 동작 여부 체크
				GameManager.Instance.gameInfo.BGMFlag = reader.Read<bool>("BGMFlag");
				//게임효과음 음소거 동작 여부 체크
				GameManager.Instance.gameInfo.soundEffFlag = reader.Read<bool>("soundEffFlag");
				// Each Read type matches the type GameSave wrote under that tag, e.g. level as int
				// and dia as long.
				GameManager.Instance.gameInfo.level = reader.Read<int>("level");
				GameManager.Instance.gameInfo.nowExp = reader.Read<long>("nowExp");
				GameManager.Instance.gameInfo.maxExp = reader.Read<long>("maxExp");
				GameManager.Instance.gameInfo.dia = reader.Read<long>("dia");
				GameManager.Instance.gameInfo.ruby = reader.Read<long>("ruby");

				GameManager.Instance.gameInfo.nowWater = reader.Read<long>("nowWater");
				GameManager.Instance.gameInfo.maxWater = reader.Read<long>("maxWater");
				GameManager.Instance.gameInfo.nowDirtyWater = reader.Read<long>("nowDirtyWater");
				GameManager.Instance.gameInfo.maxDirtyWater = reader.Read<long>("maxDirtyWater");
				GameManager.Instance.gameInfo.nowHuman = reader.Read<long>("nowHuman");
				GameManager.Instance.gameInfo.maxHuman = reader.Read<long>("maxHuman");
				GameManager.Instance.gameInfo.rubyPrice = reader.Read<int>("rubyPrice");
				GameManager.Instance.gameInfo.MTOWaitTimer = reader.Read<float>("MTOWaitTimer");
				GameManager.Instance.gameInfo.bankWaitTimer = reader.Read<float>("bankWaitTimer");
				GameManager.Instance.gameInfo.stockWaitTimer = reader.Read<float>("stockWaitTimer");
				GameManager.Instance.gameInfo.buildNeedWater = reader.Read<int>("buildNeedWater");
				GameManager.Instance.gameInfo.noBuildNeedWaterFlag = reader.Read<bool>("noBuildNeedWaterFlag");
				GameManager.Instance.gameInfo.taxPrice = reader.Read<long>("taxPrice");
				GameManager.Instance.gameInfo.taxTimer = reader.Read<float>("taxTimer");

				GameManager.Instance.gameInfo.adDia = reader.Read<long>("adDia");
				GameManager.Instance.gameInfo.adRuby = reader.Read<long>("adRuby");

				// Reads the index-suffixed tags GameSave wrote; criticalDamValue and
				// criticalPerValue are floats, level is an int and the rest are longs.
				for(int i=0; i<GameManager.Instance.walkHumanInfoList.Count; i++){
					GameManager.Instance.walkHumanInfoList[i].criticalDamPrice 	= reader.Read<long>("walkHumanInfocriticalDamPrice"+i);
					GameManager.Instance.walkHumanInfoList[i].criticalDamValue	= reader.Read<float>("walkHumanInfocriticalDamValue"+i);
					GameManager.Instance.walkHumanInfoList[i].criticalPerPrice	= reader.Read<long>("walkHumanInfocriticalPerPrice"+i);
					GameManager.Instance.walkHumanInfoList[i].criticalPerValue	= reader.Read<float>("walkHumanInfocriticalPerValue"+i);
					GameManager.Instance.walkHumanInfoList[i].level				= reader.Read<int>("walkHumanInfolevel"+i);
					GameManager.Instance.walkHumanInfoList[i].maxExp			= reader.Read<long>("walkHumanInfomaxExp"+i);
					GameManager.Instance.walkHumanInfoList[i].maxPrice			= reader.Read<long>("walkHumanInfomaxPrice"+i);
					GameManager.Instance.walkHumanInfoList[i].maxValue			= reader.Read<long>("walkHumanInfomaxValue"+i);
					GameManager.Instance.walkHumanInfoList[i].minPrice			= reader.Read<long>("walkHumanInfominPrice"+i);
					GameManager.Instance.walkHumanInfoList[i].minValue			= reader.Read<long>("walkHumanInfominValue"+i);
					GameManager.Instance.walkHumanInfoList[i].nowExp			= reader.Read<long>("walkHumanInfonowExp"+i);
				}

				//연구해놓은 레벨 로드
				for(int i=0;i<GameManager.Instance.productionLevelList.Count;i++){
					// One tag per entry, e.g. productionLevelList0, productionLevelList1, up to
					// the list's current Count.
					GameManager.Instance.productionLevelList[i] = reader.Read<int>("productionLevelList"+i);
				}
				for(int i=0;i<GameManager.Instance.researchLevelList.Count;i++){
					GameManager.Instance.researchLevelList[i] = reader.Read<int>("researchLevelList"+i);
				}
				GameManager.Instance.buildBridgeLevel = reader.Read<int>("buildBridgeLevel");

				//건물 위치 및 수용인구 로드
				for(int i=0; i<GameManager.Instance.buildSlotDataList.Count; i++) {
					// Restores each slot's number, level and needHuman from tags such as
					// buildSlotDataList3number.
					GameManager.Instance.buildSlotDataList[i].number = reader.Read<int>("buildSlotDataList"+i+"number");

					GameManager.Instance.buildSlotDataList[i].level = reader.Read<int>("buildSlotDataList"+i+"level");
					GameManager.Instance.buildSlotDataList[i].needHuman = reader.Read<int>("buildSlotDataList"+i+"needHuman");
				}

				GameManager.Instance.highWayLevel = reader.Read<int>("highWayLevel");
				// Bank values come back from the same bare tags they were saved under.
				GameManager.Instance.buildBank.interestPer = reader.Read<int>("interestPer");
				GameManager.Instance.buildBank.InDia = reader.Read<long>("InDia");

				GameManager.Instance.buildBank.moreDia = reader.Read<long>("moreDia");
				GameManager.Instance.buildBank.capitalPer = reader.Read<int>("capitalPer");
				GameManager.Instance.buildBank.capitalDia = reader.Read<long>("capitalDia");
				GameManager.Instance.buildBank.capitalUpgradePrice = reader.Read<int>("capitalUpgradePrice");
				GameManager.Instance.buildBank.capitalUpgradeFlag = reader.Read<bool>("capitalUpgradeFlag");

				GameManager.Instance.buildBank.existFlag = reader.Read<bool>("existFlag");
				GameManager.Instance.buildBank.bankInfoTime = reader.Read<int>("bankInfoTime");

				//투자 로드
				for(int i=0; i<GameManager.Instance.stockInfoList.Count; i++) {
					// All three are read as int.
					GameManager.Instance.stockInfoList[i].currentPrice = reader.Read<int>("stockInfoList"+i+"currentPrice");
					GameManager.Instance.stockInfoList[i].myStockCount = reader.Read<int>("stockInfoList"+i+"myStockCount");
					GameManager.Instance.stockInfoList[i].myStockAvgPrice = reader.Read<int>("stockInfoList"+i+"myStockAvgPrice");
				}

				//부지개발 레벨로드
				for(int i=0; i<GameManager.Instance.placeBuyList.Count; i++) {
					// Only the level of each place entry is restored.
					GameManager.Instance.placeBuyList[i].level = reader.Read<int>("placeBuyList"+i+"level");
				}

				//부지개발 레벨 로드 1 ~ 9
				for(int i=0;i<GameManager.Instance.place_1_LevelList.Count; i++){
					// Nine lists with separate prefixes; an entry is read for each index the
					// in-memory list currently holds.
					GameManager.Instance.place_1_LevelList[i] = reader.Read<int>("place_1_LevelList"+i);
				}
				for(int i=0;i<GameManager.Instance.place_2_LevelList.Count; i++){
					GameManager.Instance.place_2_LevelList[i] = reader.Read<int>("place_2_LevelList"+i);
				}
				for(int i=0;i<GameManager.Instance.place_3_LevelList.Count; i++){
					GameManager.Instance.place_3_LevelList[i] = reader.Read<int>("place_3_LevelList"+i);
				}
				for(int i=0;i<GameManager.Instance.place_4_LevelList.Count; i++){
					GameManager.Instance.place_4_LevelList[i] = reader.Read<int>("place_4_LevelList"+i);
				}
				for(int i=0;i<GameManager.Instance.place_5_LevelList.Count; i++){
					GameManager.Instance.place_5_LevelList[i] = reader.Read<int>("place_5_LevelList"+i);
				}
				for(int i=0;i<GameManager.Instance.place_6_LevelList.Count; i++){
					GameManager.Instance.place_6_LevelList[i] = reader.Read<int>("place_6_LevelList"+i);
				}
				for(int i=0;i<GameManager.Instance.place_7_LevelList.Count; i++){
					GameManager.Instance.place_7_LevelList[i] = reader.Read<int>("place_7_LevelList"+i);
				}
				for(int i=0;i<GameManager.Instance.place_8_LevelList.Count; i++){
					GameManager.Instance.place_8_LevelList[i] = reader.Read<int>("place_8_LevelList"+i);
				}
				for(int i=0;i<GameManager.Instance.place_9_LevelList.Count; i++){
					GameManager.Instance.place_9_LevelList[i] = reader.Read<int>("place_9_LevelList"+i);
				}

				// From here on, each section is guarded by its first tag. If that tag is absent,
				// the method returns, so that section and all later ones keep their in-memory
				// values. For example, a file with coupon flags but no planetInfoList0BuyPrice
				// restores coupons but not planets, drone levels, tipNum, travel levels or
				// tourists.
				if( ES2.Exists("myFile.txt?tag=cooponFlagList0") == false ) {
					return;
				}
				
				//쿠폰이 등록되었는지 로드
				for(int i=0; i<GameManager.Instance.cooponFlagList.Count; i++){
					// Every flag is read as bool, one tag per index.
					GameManager.Instance.cooponFlagList[i] = reader.Read<bool>("cooponFlagList"+i);
				}

				// Only the first planet's BuyPrice is checked; once it is present, every planet
				// entry is read.
				if( ES2.Exists("myFile.txt?tag=planetInfoList0BuyPrice") == false ) {
					return;
				}
				
				for(int i=0; i<GameManager.Instance.planetInfoList.Count; i++){
					GameManager.Instance.planetInfoList[i].BuyPrice = reader.Read<long>("planetInfoList"+i+"BuyPrice");
					// BuyChk is kept as a string, matching how GameSave wrote it.
					GameManager.Instance.planetInfoList[i].BuyChk = reader.Read<string>("planetInfoList"+i+"BuyChk");
					
					GameManager.Instance.planetInfoList[i].oZonePer = reader.Read<float>("planetInfoList"+i+"oZonePer");
					GameManager.Instance.planetInfoList[i].oZonePrice = reader.Read<long>("planetInfoList"+i+"oZonePrice");
					
					GameManager.Instance.planetInfoList[i].waterPer = reader.Read<float>("planetInfoList"+i+"waterPer");
					GameManager.Instance.planetInfoList[i].waterPrice = reader.Read<long>("planetInfoList"+i+"waterPrice");
					
					GameManager.Instance.planetInfoList[i].groundPer = reader.Read<float>("planetInfoList"+i+"groundPer");
					GameManager.Instance.planetInfoList[i].groundPrice = reader.Read<long>("planetInfoList"+i+"groundPrice");
					
					GameManager.Instance.planetInfoList[i].forestPer = reader.Read<float>("planetInfoList"+i+"forestPer");
					GameManager.Instance.planetInfoList[i].forestPrice = reader.Read<long>("planetInfoList"+i+"forestPrice");
					
					GameManager.Instance.planetInfoList[i].myPlanetPrice = reader.Read<long>("planetInfoList"+i+"myPlanetPrice");
					GameManager.Instance.planetInfoList[i].systemPlanetPrice = reader.Read<long>("planetInfoList"+i+"systemPlanetPrice");
				}

				// Marker for the ProductionDron level section.
				if( ES2.Exists("myFile.txt?tag=productionDronLevelList0") == false ) {
					return;
				}
				//연구해놓은 레벨 로드
				for(int i=0;i<GameManager.Instance.productionDronLevelList.Count;i++){
					// Each level is read as int from productionDronLevelList plus the index.
					GameManager.Instance.productionDronLevelList[i] = reader.Read<int>("productionDronLevelList"+i);
				}

				// Without this tag, tipNum keeps its current value, and travel levels and tourists
				// are not read.
				if( ES2.Exists("myFile.txt?tag=tipNum") == false ) {
					return;
				}
				// GameTip uses this value as the index of the next tip to show and stops once it
				// equals the tip count.
				GameManager.Instance.gameInfo.tipNum = reader.Read<int>("tipNum");

				// This marker also covers the tourist section, which has no check of its own.
				if( ES2.Exists("myFile.txt?tag=researchTravelLevelList0") == false ) {
					return;
				}
				//연구해놓은 레벨 로드
				for(int i=0;i<GameManager.Instance.researchTravelLevelList.Count;i++){
					// Each level is read as int from researchTravelLevelList plus the index.
					GameManager.Instance.researchTravelLevelList[i] = reader.Read<int>("researchTravelLevelList"+i);
				}
				
				for(int i=0; i< GameManager.Instance.touristList.Count; i++){
					// Read as int into each tourist's dia under tags such as touristList0Dia.
					GameManager.Instance.touristList[i].dia = reader.Read<int>("touristList"+i+"Dia");
				}
			} //end reader
		} //end file exists
		else {
			// With no save file, nothing is changed and the load log below is not reached.
			Debug.Log("★ 세이브 파일이 없음 ★");
			return;
		}
		// Reached only when the file exists and every guard passed, so all sections were read.
		Debug.Log("★ 게임 로드 ★");
	}
}
