// Stands in for ParadoxNotion's design attributes on tasks and their fields.
using System;

namespace ParadoxNotion.Design {

	public class CategoryAttribute : Attribute {
		public readonly string category;
		public CategoryAttribute(string category) { this.category = category; }
	}

	public class IconAttribute : Attribute {
		public readonly string iconName;
		public IconAttribute(string iconName) { this.iconName = iconName; }
	}

	public class SliderFieldAttribute : Attribute {
		public readonly float min, max;
		public SliderFieldAttribute(float min, float max) { this.min = min; this.max = max; }
	}

	public class RequiredFieldAttribute : Attribute { }
}
