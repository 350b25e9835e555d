/*
 * Nineteen int constants, each equal to the number in its name, so together they cover 1 to 19
 * with no gaps.
 */
namespace Stores
{
    /// <summary>
    /// Characters of world 1 who speak in dialogs: TaskDialogMsg.PercIndexForTalk, portraits PercPic1..19 (the number in the name).
    /// </summary>
    public static class PercsDTO
    {
        /// <summary>
        /// The numbering starts at 1, so a character index of 0 matches none of these constants.
        /// </summary>
        public const int World1Perc1 = 1;
        public const int World1Perc2 = 2;
        public const int World1Perc3 = 3;
        public const int World1Perc4 = 4;
        public const int World1Perc5 = 5;
        public const int World1Perc6 = 6;
        public const int World1Perc7 = 7;
        public const int World1Perc8 = 8;
        public const int World1Perc9 = 9;
        public const int World1Perc10 = 10;
        public const int World1Perc11 = 11;
        public const int World1Perc12 = 12;
        public const int World1Perc13 = 13;
        public const int World1Perc14 = 14;
        public const int World1Perc15 = 15;
        public const int World1Perc16 = 16;
        public const int World1Perc17 = 17;
        public const int World1Perc18 = 18;
        public const int World1Perc19 = 19;
    }
}
