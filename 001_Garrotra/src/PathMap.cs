/*
 * Maps each UI and system prefab to two string paths. A Resource_ path is relative to a Resources
 * folder and has no extension, the form Resources.Load accepts. An Assets_ path starts at the
 * project root and ends in .prefab, the form AssetDatabase paths use. Every pair keeps the rule
 * Assets_X = "Assets/Resources/" + Resource_X + ".prefab", so moving or renaming a prefab means
 * changing both strings together. The fields are static readonly, so their values are read at
 * runtime rather than inlined into callers as const values would be.
 */
using UnityEngine;

/// <summary>
/// Holds only strings; nothing here loads the prefabs or checks that they exist. A wrong path shows
/// up only when a caller loads it, and Resources.Load returns null for a path it cannot find.
/// </summary>
public static class PathMap
{
    /// <summary>
    /// Example of the pairing: the Resource path "Prefabs/System/UIContainerManager" becomes
    /// "Assets/Resources/" + that + ".prefab", which is the value on the next line.
    /// </summary>
    public static readonly string Resource_UIContainerManager = "Prefabs/System/UIContainerManager";
    public static readonly string Assets_UIContainerManager = "Assets/Resources/Prefabs/System/UIContainerManager.prefab";
    /// <summary>
    /// Prefabs under the Common folder. The folder segment in both strings must match where the
    /// asset actually sits.
    /// </summary>
    public static readonly string Resource_UISystemMessageContainer = "Prefabs/UI/Common/UISystemMessageContainer";
    public static readonly string Assets_UISystemMessageContainer = "Assets/Resources/Prefabs/UI/Common/UISystemMessageContainer.prefab";
    /// <summary>
    /// The GameOver folder holds two containers, each with its own Resource_ and Assets_ pair.
    /// </summary>
    public static readonly string Resource_UIGameOverContainer = "Prefabs/UI/GameOver/UIGameOverContainer";
    public static readonly string Assets_UIGameOverContainer = "Assets/Resources/Prefabs/UI/GameOver/UIGameOverContainer.prefab";
    public static readonly string Resource_UINormalEndContainer = "Prefabs/UI/GameOver/UINormalEndContainer";
    public static readonly string Assets_UINormalEndContainer = "Assets/Resources/Prefabs/UI/GameOver/UINormalEndContainer.prefab";
    /// <summary>
    /// The Item folder entry follows the same pairing, and the field name after its prefix matches
    /// the file name in its strings.
    /// </summary>
    public static readonly string Resource_UIItemThumbnail = "Prefabs/UI/Item/UIItemThumbnail";
    public static readonly string Assets_UIItemThumbnail = "Assets/Resources/Prefabs/UI/Item/UIItemThumbnail.prefab";
    /// <summary>
    /// The Main folder group runs from UIFadeContainer through UITutorialContainer, twelve pairs
    /// ordered by name.
    /// </summary>
    public static readonly string Resource_UIFadeContainer = "Prefabs/UI/Main/UIFadeContainer";
    public static readonly string Assets_UIFadeContainer = "Assets/Resources/Prefabs/UI/Main/UIFadeContainer.prefab";
    public static readonly string Resource_UIFakeTitleContainer = "Prefabs/UI/Main/UIFakeTitleContainer";
    public static readonly string Assets_UIFakeTitleContainer = "Assets/Resources/Prefabs/UI/Main/UIFakeTitleContainer.prefab";
    public static readonly string Resource_UIGameClearContainer = "Prefabs/UI/Main/UIGameClearContainer";
    public static readonly string Assets_UIGameClearContainer = "Assets/Resources/Prefabs/UI/Main/UIGameClearContainer.prefab";
    public static readonly string Resource_UIHintContainer = "Prefabs/UI/Main/UIHintContainer";
    public static readonly string Assets_UIHintContainer = "Assets/Resources/Prefabs/UI/Main/UIHintContainer.prefab";
    public static readonly string Resource_UIItemDetailContainer = "Prefabs/UI/Main/UIItemDetailContainer";
    public static readonly string Assets_UIItemDetailContainer = "Assets/Resources/Prefabs/UI/Main/UIItemDetailContainer.prefab";
    public static readonly string Resource_UIItemListContainer = "Prefabs/UI/Main/UIItemListContainer";
    public static readonly string Assets_UIItemListContainer = "Assets/Resources/Prefabs/UI/Main/UIItemListContainer.prefab";
    public static readonly string Resource_UIItemPickupContainer = "Prefabs/UI/Main/UIItemPickupContainer";
    public static readonly string Assets_UIItemPickupContainer = "Assets/Resources/Prefabs/UI/Main/UIItemPickupContainer.prefab";
    public static readonly string Resource_UILeterBoxContainer = "Prefabs/UI/Main/UILeterBoxContainer";
    public static readonly string Assets_UILeterBoxContainer = "Assets/Resources/Prefabs/UI/Main/UILeterBoxContainer.prefab";
    public static readonly string Resource_UIMainContainer = "Prefabs/UI/Main/UIMainContainer";
    public static readonly string Assets_UIMainContainer = "Assets/Resources/Prefabs/UI/Main/UIMainContainer.prefab";
    public static readonly string Resource_UINotificationContainer = "Prefabs/UI/Main/UINotificationContainer";
    public static readonly string Assets_UINotificationContainer = "Assets/Resources/Prefabs/UI/Main/UINotificationContainer.prefab";
    public static readonly string Resource_UITouchGuardContainer = "Prefabs/UI/Main/UITouchGuardContainer";
    public static readonly string Assets_UITouchGuardContainer = "Assets/Resources/Prefabs/UI/Main/UITouchGuardContainer.prefab";
    public static readonly string Resource_UITutorialContainer = "Prefabs/UI/Main/UITutorialContainer";
    public static readonly string Assets_UITutorialContainer = "Assets/Resources/Prefabs/UI/Main/UITutorialContainer.prefab";
    /// <summary>
    /// The Screen folder has a single pair.
    /// </summary>
    public static readonly string Resource_UIScreenContainer = "Prefabs/UI/Screen/UIScreenContainer";
    public static readonly string Assets_UIScreenContainer = "Assets/Resources/Prefabs/UI/Screen/UIScreenContainer.prefab";
    /// <summary>
    /// The Title folder group has seven pairs, from UIHelpContainer to UITitleContainer, also
    /// ordered by name within the folder.
    /// </summary>
    public static readonly string Resource_UIHelpContainer = "Prefabs/UI/Title/UIHelpContainer";
    public static readonly string Assets_UIHelpContainer = "Assets/Resources/Prefabs/UI/Title/UIHelpContainer.prefab";
    public static readonly string Resource_UIInfoContainer = "Prefabs/UI/Title/UIInfoContainer";
    public static readonly string Assets_UIInfoContainer = "Assets/Resources/Prefabs/UI/Title/UIInfoContainer.prefab";
    public static readonly string Resource_UIOpeningContainer = "Prefabs/UI/Title/UIOpeningContainer";
    public static readonly string Assets_UIOpeningContainer = "Assets/Resources/Prefabs/UI/Title/UIOpeningContainer.prefab";
    public static readonly string Resource_UIOptionContainer = "Prefabs/UI/Title/UIOptionContainer";
    public static readonly string Assets_UIOptionContainer = "Assets/Resources/Prefabs/UI/Title/UIOptionContainer.prefab";
    public static readonly string Resource_UIPrivacyPolicyContainer = "Prefabs/UI/Title/UIPrivacyPolicyContainer";
    public static readonly string Assets_UIPrivacyPolicyContainer = "Assets/Resources/Prefabs/UI/Title/UIPrivacyPolicyContainer.prefab";
    public static readonly string Resource_UISprashContainer = "Prefabs/UI/Title/UISprashContainer";
    public static readonly string Assets_UISprashContainer = "Assets/Resources/Prefabs/UI/Title/UISprashContainer.prefab";
    public static readonly string Resource_UITitleContainer = "Prefabs/UI/Title/UITitleContainer";
    public static readonly string Assets_UITitleContainer = "Assets/Resources/Prefabs/UI/Title/UITitleContainer.prefab";
}
