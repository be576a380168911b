/// <summary>
/// Names the eight selectable themes, Theme_1 through Theme_8.
/// </summary>
public enum Themes {
	Theme_1, Theme_2, Theme_3, Theme_4, Theme_5, Theme_6, Theme_7, Theme_8
}
