/*
 * Defines the saved-game vocabulary: options for resolving conflicts and choosing a data source,
 * status codes for requests and for the selection UI, read-only file metadata, and a conflict
 * callback. The callback receives both competing versions with their bytes, plus a resolver
 * through which one metadata is chosen.
 */
using System;

namespace GooglePlayGames.BasicApi.SavedGame
{
    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime,
        UseOriginal,
        UseUnmerged
    }

    public enum DataSource
    {
        ReadCacheOrNetwork,

        ReadNetworkOnly
    }

    /// <summary>
    /// Success is the only positive code; every error is negative.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        Success = 1,
        TimeoutError = -1,
        InternalError = -2,
        AuthenticationError = -3,
        BadInputError = -4
    }

    /// <summary>
    /// Both positive values are non-error outcomes, and errors are negative.
    /// </summary>
    public enum SelectUIStatus
    {
        SavedGameSelected = 1,
        UserClosedUI = 2,
        InternalError = -1,
        TimeoutError = -2,
        AuthenticationError = -3,
        BadInputError = -4,
    }

    public interface IConflictResolver
    {
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }

    public interface ISavedGameMetadata
    {
        bool IsOpen { get; }

        string Filename { get; }

        string Description { get; }

        string CoverImageURL { get; }

        TimeSpan TotalTimePlayed { get; }

        DateTime LastModifiedTimestamp { get; }
    }

    public delegate void ConflictCallback(IConflictResolver resolver, ISavedGameMetadata original,
        byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData);
}
