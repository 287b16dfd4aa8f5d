/*
 * Game data types under MyLibrary; every one except CharaPosDataType is empty. CharaPosDataType
 * holds one stage's placement limits. GamePropertyMng fills an array of them, and in the tests the
 * first entry has x from -234 to 234 and y from the walls' -480 to 560.
 */
using UnityEngine;

namespace MyLibrary
{
	/// <summary>
	/// ゲーム用の型
	/// </summary>
	public class MyDataType
	{
		public enum EnumCharaState
		{
		}

		public class ObjCharaType
		{
		}

		public class ObjHeaderType
		{
		}

		public class ObjPopUpHelp
		{
		}

		public class ObjPopUpGallery
		{
		}

		public class ObjPopUpGalleryPage
		{
		}

		public class ObjPopUpGalleryDetailBg
		{
		}

		public class ObjPopUpGalleryDetailChara
		{
		}

		public class ObjPopUpItemAndShop
		{
		}

		public class ObjPopUpItemBuyEnd
		{
		}

		public class ObjPopUpSetting
		{
		}

		public class ObjEnding
		{
		}

		public class ObjReset
		{
		}

		public class ObjFoodType
		{
		}

		//ゲーム中のキャラ位置調整用
		public struct CharaPosDataType
		{
			public float fXposMin;
			public float fXposMax;
			public float fYposMin;
			public float fYposMax;
			public float fXPosEatDiff;
			public float fYPosEatDiff;
			public float fYPosPivotDiff;
			public float fYPosDepth;
			public Vector3 v3LvUpPos;
		}
	}
}
