//言語
using UnityEngine;

public static class AliLanguage {
	public enum ALI_LANGUAGE {
		ALI_LANGUAGE_JAPANESE,
		ALI_LANGUAGE_ENGLISH,
	};

	/// <summary>
	/// Read once when the class is first used: Japanese systems get Japanese, and every other
	/// language English.
	/// </summary>
	public static ALI_LANGUAGE g_lang = Application.systemLanguage == SystemLanguage.Japanese ? ALI_LANGUAGE.ALI_LANGUAGE_JAPANESE : ALI_LANGUAGE.ALI_LANGUAGE_ENGLISH;
}
