/*
 * Tests of PPMng's saved game values over the PlayerPrefs stub. Values saved by one PPMng are read
 * back by another after Clear, unsaved keys give defaults, and the level never falls. Additions
 * build on saved values, a game reset keeps money and items, food counts move per type, and
 * deleteAllPP clears every key.
 */
using UnityEngine;
using Xunit;

public class PPMngTests : EngineTest
{
	static PPMng NewPPMng()
	{
		return new GameObject("AppMng").AddComponent<PPMng>();
	}

	[Fact]
	public void WhatOnePPMngSavedAnotherReadsBackFromTheFile()
	{
		PPMng gcPP = NewPPMng();
		gcPP.setPPHaveMoney(120);
		gcPP.setPPExp(45);
		gcPP.setPPItemRestTime(12.5f);
		gcPP.setPPEndingState("True");
		gcPP.setPPLastFoorAppearTime("638000000000");

		// Clear drops the in-memory table, so the second PPMng reads what the setters saved to the
		// file.
		EngineHost.Clear();
		PPMng gcOther = NewPPMng();
		gcOther.getPPHaveMoney();
		gcOther.getPPExp();
		gcOther.getPPEndingState();

		Assert.Equal(120, gcOther.iHaveMoney);
		Assert.Equal(45, gcOther.iNowExp);
		Assert.Equal("True", gcOther.strEndingState);
		Assert.Equal(12.5f, gcOther.getPPItemRestTime());
		Assert.Equal("638000000000", gcOther.getPPELastFoorAppearTime());
	}

	[Fact]
	public void UnsavedValuesGiveTheirDefaults()
	{
		PPMng gcPP = NewPPMng();
		gcPP.getPPHaveMoney();
		gcPP.getPPAudioSetting();
		gcPP.getPPNowLv();
		gcPP.getPPEndingState();

		// With nothing saved, the defaults are money 999999999, audio 1, level 1, an empty ending
		// state and a null last appear time.
		Assert.Equal(999999999, gcPP.iHaveMoney);
		Assert.Equal(1, gcPP.iAudioSetting);
		Assert.Equal(1, gcPP.iNowlv);
		Assert.Equal("", gcPP.strEndingState);
		Assert.Null(gcPP.getPPELastFoorAppearTime());
	}

	[Fact]
	public void TheLevelOnlyRises()
	{
		PPMng gcPP = NewPPMng();
		gcPP.setPPNowLv(5);
		// Setting 3 after 5 leaves the level at 5.
		gcPP.setPPNowLv(3);
		gcPP.getPPNowLv();

		Assert.Equal(5, gcPP.iNowlv);
	}

	[Fact]
	public void MoneyAndExperienceAddToTheLoadedValues()
	{
		PPMng gcPP = NewPPMng();
		gcPP.setPPHaveMoney(100);
		gcPP.setPPAddMoney();
		gcPP.setPPAddMoneyPlus(10);
		gcPP.setPPExp(60);
		gcPP.setPPAddExp(15);

		// 100 + setPPAddMoney + 10 = 112, so setPPAddMoney adds 2 here; experience is 60 + 15 =
		// 75.
		Assert.Equal(112, PlayerPrefs.GetInt("Money"));
		Assert.Equal(75, gcPP.iNowExp);
	}

	[Fact]
	public void GameResetKeepsMoneyAndItemsAndClearsTheGame()
	{
		PPMng gcPP = NewPPMng();
		gcPP.setPPHaveMoney(300);
		gcPP.setPPHaveItem(4);
		gcPP.setPPNowLv(6);
		gcPP.setPPExp(80);
		gcPP.setPPAddFoodAppearNum(2);

		gcPP.setPPResetGameData();
		gcPP.getPPHaveMoney();
		gcPP.getPPHaveItem();
		gcPP.getPPExp();

		Assert.Equal(300, gcPP.iHaveMoney);
		Assert.Equal(4, gcPP.iHaveItem);
		Assert.Equal(1, gcPP.iNowlv);
		Assert.Equal(0, gcPP.iNowExp);
		Assert.Equal(0, gcPP.getPPFoodAppearNum(2));
	}

	[Fact]
	public void FoodAppearCountsGoUpAndDownPerType()
	{
		PPMng gcPP = NewPPMng();
		gcPP.setPPAddFoodAppearNum(1);
		gcPP.setPPAddFoodAppearNum(1);
		gcPP.setPPAddFoodAppearNum(3);
		gcPP.setPPDelFoodAppearNum(1);
		// Type 2 goes to -1, so deleting from zero does not stop at zero.
		gcPP.setPPDelFoodAppearNum(2);

		Assert.Equal(1, gcPP.getPPFoodAppearNum(1));
		Assert.Equal(-1, gcPP.getPPFoodAppearNum(2));
		Assert.Equal(1, gcPP.getPPFoodAppearNum(3));

		// setPPInitFoodAppearNum sets a single type back to 0.
		gcPP.setPPInitFoodAppearNum(1);
		Assert.Equal(0, gcPP.getPPFoodAppearNum(1));
	}

	[Fact]
	public void DeleteAllClearsEverySavedKey()
	{
		PPMng gcPP = NewPPMng();
		gcPP.setPPHaveMoney(5);
		gcPP.setPPeview();

		gcPP.deleteAllPP();
		EngineHost.Clear();
		gcPP = NewPPMng();
		gcPP.getPPHaveMoney();
		gcPP.getPPReview();

		Assert.Equal(999999999, gcPP.iHaveMoney);
		Assert.Equal(0, gcPP.iReview);
	}
}
