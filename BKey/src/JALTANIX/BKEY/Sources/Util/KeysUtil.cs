/*
 * Tests two Windows Forms key values for exact equality, modifier bits included.
 */
namespace JALTANIX.BKEY.Sources.Util
{
	using System;
	using System.Windows.Forms;
	
	public class KeysUtil
	{
		public static Boolean IsSameKey(Keys keyCode, Keys swichKey) {
			return keyCode == swichKey;
		}
	}
}
