/*
 * Maps a Unity SystemLanguage to a result by calling one abstract method per supported language,
 * and sends every other language to a fallback. GetShortLanguageMethod returns short language
 * codes and falls back to the English one. The two-type-parameter variant lets a caller store an
 * argument with SetArg before calling Call.
 */
using UnityEngine;

namespace App.Language
{
	public class GetShortLanguageMethod : LanguageMethod<string>
	{
		public override string Call_English()
		{
			return "en";
		}

		public override string Call_Fallback()
		{
			return Call_English();
		}

		public override string Call_Japanese()
		{
			return "ja";
		}

		public override string Call_Zh_Hans()
		{
			return "zh_Hans";
		}

		public override string Call_Zh_Hant()
		{
			return "zh_Hant";
		}
	}

	public abstract class LanguageMethod<TResult>
	{
		public abstract TResult Call_Fallback();
		public abstract TResult Call_Japanese();
		public abstract TResult Call_English();
		public abstract TResult Call_Zh_Hans();
		public abstract TResult Call_Zh_Hant();

		public TResult Call(SystemLanguage language)
		{
			switch (language)
			{
				// Listed first but taken only when no case below matches; for example,
				// SystemLanguage.Korean lands here.
				default:
					return Call_Fallback();
				case SystemLanguage.Japanese:
					return Call_Japanese();
				case SystemLanguage.English:
					return Call_English();
				case SystemLanguage.ChineseSimplified:
					return Call_Zh_Hans();
				case SystemLanguage.ChineseTraditional:
					return Call_Zh_Hant();
			}
		}
	}

	public abstract class LanguageMethod<TArg, TResult> : LanguageMethod<TResult>
	{
		protected TArg Arg;

		public void SetArg(TArg arg)
		{
			Arg = arg;
		}
	}
}
