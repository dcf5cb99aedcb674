// Stands in for ParadoxNotion's reflection helpers: as the editor does for a new task, every parameter field gets an object.
using System;
using System.Reflection;
using NodeCanvas.Framework;

namespace ParadoxNotion {

	public static class ReflectionTools {

		public static void CreateMissingParameters(object target) {
			foreach (var f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(BBParameter<>) && f.GetValue(target) == null) {
					f.SetValue(target, Activator.CreateInstance(f.FieldType));
				}
			}
		}
	}
}
