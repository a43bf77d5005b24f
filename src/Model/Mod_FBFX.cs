/*
 * Serializable FBFX row. The tests give ZID and ID the same value, point PID at the parent, order
 * siblings by ORD and look rows up by Code.
 */
using System;

namespace EngiNeerManage.Model.Auto
{
	/// <summary>
	/// 实体类:Mod_FBFX
	/// </summary>
	[Serializable]
	public class Mod_FBFX
	{
		public Mod_FBFX()
		{}
		#region Model
		public int ZID { get; set; }
		public int ID { get; set; }
		public int PID { get; set; }
		public int ORD { get; set; }
		public string Code { get; set; }
		public string Name { get; set; }
		public int JYPSL { get; set; }
		public int FXSL { get; set; }
		public int sele { get; set; }
		#endregion Model
	}
}
