/*
 * Returns the localised text for a key. It reads the text entry, picks the field that matches
 * SystemManager.I.Language through one shared dispatcher, and falls back to English when that
 * field is empty.
 */
using GameDataEditor;
using UnityEngine;

using App.Language;

public static class TextStringHelper {

    private static GetTextLanguageMethod Method = new GetTextLanguageMethod();

    private class GetTextLanguageMethod : LanguageMethod<GDETextStringData, string>
    {
        /// <summary>
        /// Languages without their own override return the English text.
        /// </summary>
        public override string Call_Fallback() { return Call_English(); }
        public override string Call_Japanese() { return Arg.ja; }
        public override string Call_English() { return Arg.en; }
        public override string Call_Zh_Hans() { return Arg.zh_Hans; }
        public override string Call_Zh_Hant() { return Arg.zh_Hant; }
    }

    public static string Get(string key) {
        var d = new GDETextStringData(key);

        // The shared dispatcher holds the entry only for this call. Clearing it afterwards keeps
        // no reference to the entry.
        Method.SetArg(d);
        var str = Method.Call(SystemManager.I.Language);
        Method.SetArg(null);

        // For example, with Language set to Japanese and an empty ja field, the method returns
        // d.en.
        if (!string.IsNullOrEmpty(str)) { return str; }
        return d.en;
    }
}
