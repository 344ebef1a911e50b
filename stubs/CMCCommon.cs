// Stand-in for the maker's common definitions: only the student registry root that the
// recorder reads its content folder from (HKCU <root>\V3_Student, value DIRECTORY_PATH).

namespace CMCCommon
{
    /// <summary>
    ///     Common definitions.
    /// </summary>
    public static class CMCCommonDefs
    {
        /// <summary>
        ///     The student registry root under HKEY_CURRENT_USER.
        /// </summary>
        public static string GetStudentRegistryRoot()
        {
            return "Software\\CMCCommon\\Student";
        }
    }
}
