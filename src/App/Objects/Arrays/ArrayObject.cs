using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using TA.Core.BaseObjects;
using TA.Core.Scripting;
using static TA.Core.Shared.Enums;

namespace App.Objects.Arrays
{
	/// <summary>
	/// This class represents the BaseObject type Array, a list of values
	/// </summary>
	internal class ArrayObject : IBaseObject
	{
		private const string ItemNode = "ITEM";

		private Object obj;

		#region IBaseObject Members

		/// <summary>
		/// Gets type of the this BaseObject
		/// </summary>
		public BaseObjectsTypes Type
		{
			get
			{
				return BaseObjectsTypes.Array;
			}
		}

		/// <summary>
		/// Accesses object value of this BaseObject, a list of values; the text that WriteXml
		/// writes is read back as the list of its items' texts
		/// </summary>
		public Object Value
		{
			get
			{
				return obj;
			}
			set
			{
				if (value is string)
				{
					XmlDocumentFragment items = new XmlDocument().CreateDocumentFragment();
					items.InnerXml = (string)value;
					List<string> list = new List<string>();
					foreach (XmlNode item in items.SelectNodes(ItemNode))
					{
						list.Add(item.InnerText);
					}
					value = list;
				}
				obj = value;
			}
		}

		#endregion

		/// <summary>
		/// Writes one child element per item of this BaseObject to the given node
		/// </summary>
		/// <param name="scriptManager">The script manager used to write the value</param>
		/// <param name="node">The node to write the items to</param>
		/// <returns>"" if successful, an error name otherwise</returns>
		internal string WriteXml(ScriptManager scriptManager, XmlNode node)
		{
			if (scriptManager == null)
			{
				return CoreErrors.InvalidScriptManagerObject.ToString();
			}
			foreach (Object item in (IList)obj)
			{
				scriptManager.AddElement(node, ItemNode, item.ToString());
			}
			return "";
		}
	}
}
