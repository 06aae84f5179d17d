using System;
using System.Xml;
using TA.Core.Scripting;
using TA.Core.BaseObjects;
using static TA.Core.Shared.Enums;

namespace ObjectValues
{
	/// <summary>
	/// This class represents the BaseObject type Double
	/// </summary>
	internal class DoubleObject : IBaseObject
	{
		/// <summary>
		/// Holds whatever object was passed in. Nothing here converts or checks it as a double, so
		/// Value may carry any type, or null.
		/// </summary>
		private Object obj;

        /// <summary>
		/// A Constructor accepting no parameters
		/// </summary>
		public DoubleObject()
		{
		
		}

		/// <summary>
		/// A Constructor accepting an object parameter
		/// </summary>
		/// <param name="p">The object containing the BaseObject</param>
		public DoubleObject(Object p)
		{
            obj = p;
		}		

		#region IBaseObject Members

		/// <summary>
		/// Gets type of the this BaseObject
		/// </summary>
		/// <returns>BaseObject type</returns>
		public BaseObjectsTypes Type
		{
			get
			{
				return BaseObjectsTypes.Double;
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
		/// Builds an instance the same way as the one-argument constructor. The field is set to p
		/// even when p is null.
		/// </summary>
		public static DoubleObject Create(Object p)
		{
			try
			{
				DoubleObject doubleObject = new DoubleObject();
				doubleObject.obj = p;
				return doubleObject;
			}
			catch(Exception e)
			{
				throw e;
			}			
		}

		/// <summary>
		/// Writes the value of this BaseObject to the given node
		/// </summary>
		/// <param name="scriptManager">The script manager used to write the value</param>
		/// <param name="node">The node to write the value to</param>
		/// <returns>"" if successful, an error name otherwise</returns>
		internal string WriteXml(ScriptManager scriptManager, XmlNode node)
		{
			// Only a null script manager is reported as an error. The node is passed on without a
			// check.
			if (scriptManager == null)
			{
				return CoreErrors.InvalidScriptManagerObject.ToString();
			}
			// Convert.ToString gives an empty string for a null value, so a missing value is
			// written as empty node text.
			scriptManager.SetNodeText(node, Convert.ToString(obj));
			return "";
		}

		/// <summary>
		/// Gets the value of this BaseObject as a string
		/// </summary>
		public string ConvertToString()
		{
			return Convert.ToString(obj);
		}

		/// <summary>
		/// Gets the raw value of this BaseObject
		/// </summary>
		public object GetRawValue()
		{
			return obj;
		}
	}
}
