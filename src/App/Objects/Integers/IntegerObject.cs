using System;
using System.Xml;
using TA.Core.BaseObjects;
using TA.Core.Scripting;
using static TA.Core.Shared.Enums;

namespace App.Objects.Integers
{
	/// <summary>
	/// This class represents the BaseObject type Integer
	/// </summary>
	internal class IntegerObject : IBaseObject
	{
		private Object obj;

		#region IBaseObject Members

		/// <summary>
		/// Gets type of the this BaseObject
		/// </summary>
		public BaseObjectsTypes Type
		{
			get
			{
				return BaseObjectsTypes.Integer;
			}
		}

		/// <summary>
		/// Accesses object value of this BaseObject
		/// </summary>
		public Object Value
		{
			get
			{
				return obj;
			}
			set
			{
				obj = value;
			}
		}

		#endregion

		/// <summary>
		/// Writes the value of this BaseObject to the given node
		/// </summary>
		/// <param name="scriptManager">The script manager used to write the value</param>
		/// <param name="node">The node to write the value to</param>
		/// <returns>"" if successful, an error name otherwise</returns>
		internal string WriteXml(ScriptManager scriptManager, XmlNode node)
		{
			if (scriptManager == null)
			{
				return CoreErrors.InvalidScriptManagerObject.ToString();
			}
			scriptManager.SetNodeText(node, Convert.ToString(obj));
			return "";
		}
	}
}
