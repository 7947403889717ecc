/*
 * Guards deserialization of downloaded data. Each type the formatter asks for is resolved and
 * checked, recursing through array element types and generic arguments, and any type that fails
 * stops deserialization with a SerializationException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;

namespace WelroVex
{
	// only binds the types that downloaded data is made of: this program's own, plain values,
	// their arrays and lists, and the images they carry
	internal sealed class DownloadBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			// An unresolvable name makes Type.GetType return null, which isAllowed rejects, so the
			// binder throws rather than binding nothing.
			Type type = Type.GetType(typeName + ", " + assemblyName);
			if (!isAllowed(type))
				throw new SerializationException("Unexpected type in downloaded data: " + typeName);
			return type;
		}

		private static bool isAllowed(Type t)
		{
			if (t == null)
				return false;
			if (t.IsArray)
				return isAllowed(t.GetElementType());
			if (t.Assembly == typeof(DownloadBinder).Assembly)
				return true;
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) ||
				t == typeof(DateTime) || t == typeof(TimeSpan) || t == typeof(Guid) ||
				t == typeof(ArrayList) || t == typeof(Bitmap))
				return true;
			// Generics count only from List<>'s own assembly, and only when in its namespace or
			// made from Nullable<>, and then only when every argument passes: List<Bitmap> does,
			// List<object> does not.
			if (t.IsGenericType && t.Assembly == typeof(List<>).Assembly &&
				(t.Namespace == "System.Collections.Generic" || t.GetGenericTypeDefinition() == typeof(Nullable<>)))
				return t.GetGenericArguments().All(isAllowed);
			return false;
		}
	}
}
