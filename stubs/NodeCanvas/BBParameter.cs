// Stands in for NodeCanvas's BBParameter: a task parameter holding its value.
namespace NodeCanvas.Framework {

	public class BBParameter<T> {

		public T value { get; set; }

		public bool isNull {
			get { return value == null || value is UnityEngine.Object o && o == null; }
		}

		public static implicit operator BBParameter<T>(T value) {
			return new BBParameter<T> { value = value };
		}

		public override string ToString() {
			return isNull ? "None" : value.ToString();
		}
	}
}
