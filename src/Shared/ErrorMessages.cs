namespace App_ConsoleDx.Shared
{
    /// <summary>
    /// Contains messages used for exception messages throughout the code
    /// </summary>
    public static class ErrorMessages
    {
        /// <summary>
        /// Thrown when a user tries to save a brand with sub bo user email
        /// </summary>
        public const string DuplicatedUserOrEmail = "Email address is already used by another user.";
    }
}
