/*
 * Keeps the game's on-screen text in five string tables, one each for English, French, Spanish,
 * German and Italian, and returns one entry at a time. The rows line up with the integer values of
 * enum L. SetEditorLanguage (given a game-side Languages value) or UseSystemLanguage (given
 * Unity's Application.systemLanguage) points the shared static _locale at one table, and Text then
 * reads _locale at the key's index. Text needs a setter to have run first. When the key's index is
 * past the end of the active table, Text reads the English table instead, because only that table
 * has a row for every key from 0 to 206. Keys and rows are linked only by position, so every table
 * must keep its rows in enum order.
 */
using UnityEngine;

/// <summary>
/// Every member is static, so callers use Locale.Text and the setters without an instance, and the
/// whole process shares the one _locale reference they work on.
/// </summary>
public class Locale
{
    /// <summary>
    /// Each key's number is its row index in every table. The numbers are written out by hand and
    /// run from 0 to 206 with no gaps or repeats, which matches the 207 rows of Locale_English.
    /// Moving a line here changes nothing, because the value stays with the name. A new key needs a
    /// new number and a row at that same position in Locale_English, or Text will index past that
    /// table's end.
    /// </summary>
    public enum L
    {
        /// <summary>
        /// The 21 tip keys fill rows 0 to 20 in a row, so the integer range 0 to 20 covers all the
        /// tips and nothing else. A value of 21 already reaches HUD_ENERGY. English row 0 reads NO
        /// FISH IS AN ISLAND.
        /// </summary>
        TIP_0               = 0,
        TIP_1               = 1,
        TIP_2               = 2,
        TIP_3               = 3,
        TIP_4               = 4,
        TIP_5               = 5,
        TIP_6               = 6,
        TIP_7               = 7,
        TIP_8               = 8,
        TIP_9               = 9,
        TIP_10              = 10,
        TIP_11              = 11,
        TIP_12              = 12,
        TIP_13              = 13,
        TIP_14              = 14,
        TIP_15              = 15,
        TIP_16              = 16,
        TIP_17              = 17,
        TIP_18              = 18,
        TIP_19              = 19,
        TIP_20              = 20,
        /// <summary>
        /// Rows 21 to 24 hold the HUD labels. HUD_SCORE, RESULTS_SCORE (25) and TOTAL_SCORE (61)
        /// all read SCORE in English, but they stay separate rows so that each table can word them
        /// differently.
        /// </summary>
        HUD_ENERGY          = 21,
        HUD_SCORE           = 22,
        HUD_TIME            = 23,
        HUD_CLOCK           = 24,
        RESULTS_SCORE       = 25,
        /// <summary>
        /// RESULTS_PERCENTAGE takes row 26, which reads EATEN in English and MANGÉ in French rather
        /// than anything with a percent sign, so the label names the thing counted.
        /// </summary>
        RESULTS_PERCENTAGE  = 26,
        RESULTS_TIME        = 27,
        RESULTS_MEDAL       = 28,
        /// <summary>
        /// The four medal rows, 29 to 32, run in the order none, bronze, silver, gold. A rank from
        /// 0 to 3 added to 29 therefore lands on the matching key: rank 2 gives 31, which reads
        /// SILVER.
        /// </summary>
        RESULTS_MEDAL_NONE  = 29,
        RESULTS_MEDAL_BRONZE= 30,
        RESULTS_MEDAL_SILVER= 31,
        RESULTS_MEDAL_GOLD  = 32,
        /// <summary>
        /// The menu keys fill rows 33 to 41. MENU_CREDITS (39) reads CREDITS in English and
        /// GENERIQUE in French.
        /// </summary>
        MENU_PLAY           = 33,
        MENU_SCORES         = 34,
        MENU_SPECIES        = 35,
        MENU_PRIZES         = 36,
        MENU_TRAINING       = 37,
        MENU_SETTINGS       = 38,
        MENU_CREDITS        = 39,
        MENU_ZONE           = 40,
        MENU_LEVEL          = 41,
        /// <summary>
        /// Button keys take rows 42 to 47. BTN_HOWTOPLAY (46) reads CONTROLS in English and MANETTE
        /// in French, so its text names the controls screen, not a how-to-play page.
        /// </summary>
        BTN_RESUME          = 42,
        BTN_CONTINUE        = 43,
        BTN_RESTART         = 44,
        BTN_EXIT            = 45,
        BTN_HOWTOPLAY       = 46,
        BTN_CLOSE           = 47,
        /// <summary>
        /// The zone names fill rows 48 to 51 in the order AMERICAS, ASIA, AFRICA, ARCTIC. The
        /// disaster messages (64 to 67) and the SUB_ zone keys (174 to 177) follow the same order,
        /// so zone n's three keys sit at 47+n, 63+n and 173+n. For zone 3 that gives 50, 66 and
        /// 176.
        /// </summary>
        ZONE_1              = 48,
        ZONE_2              = 49,
        ZONE_3              = 50,
        ZONE_4              = 51,
        /// <summary>
        /// LOADING at row 52 reads LOADING in English and TÉLÉCHARGEMENT in French.
        /// </summary>
        LOADING             = 52,
        /// <summary>
        /// Rows 53 to 56 are the warnings for low and critical health and time. In English each
        /// ends with an exclamation mark, so a caller adds no punctuation.
        /// </summary>
        HEALTH_LOW          = 53,
        HEALTH_CRITICAL     = 54,
        TIME_LOW            = 55,
        TIME_CRITICAL       = 56,
        /// <summary>
        /// Rows 57 to 59 are the record badges: HIGHSCORE!, PERFECT! and FASTEST! in English.
        /// </summary>
        HIGH_SCORE          = 57,
        PERFECT_SCORE       = 58,
        FAST_SCORE          = 59,
        LOCKED              = 60,
        /// <summary>
        /// The TOTAL_ keys take rows 61 to 63. TOTAL_TIME reads SPEEDING and TOTAL_PERCENTAGE reads
        /// EATEN in English, so the shown label is not the key's name.
        /// </summary>
        TOTAL_SCORE         = 61,
        TOTAL_TIME          = 62,
        TOTAL_PERCENTAGE    = 63,
        /// <summary>
        /// One message per zone, at rows 64 to 67, in zone order. In English they read RIGGED!,
        /// REACTED!, WASTED! and CANNED!.
        /// </summary>
        ZONE_1_DISASTER_MSG = 64,
        ZONE_2_DISASTER_MSG = 65,
        ZONE_3_DISASTER_MSG = 66,
        ZONE_4_DISASTER_MSG = 67,
        /// <summary>
        /// Rows 68 to 76 hold the credits headings. DESIGN_BY (68) reads IDEA+CONCEPT and
        /// SPONSORED_BY (73) reads FUNDED BY in English. Rows 77 to 79 are short greetings that
        /// come after them.
        /// </summary>
        DESIGN_BY           = 68,
        ART_BY              = 69,
        PROGRAMMING_BY      = 70,
        THREED_BY           = 71,
        AUDIO_BY            = 72,
        SPONSORED_BY        = 73,
        ART_HELPERS         = 74,
        TITLE_HELPERS       = 75,
        LEVEL_HELPERS       = 76,
        FOR_HENRY           = 77,
        FOR_GWEN            = 78,
        FOR_AMINATA         = 79,
        /// <summary>
        /// Rows 80 and 81 are the two volume labels, MUSIC VOLUME and SFX VOLUME in English.
        /// </summary>
        MUSIC_VOL           = 80,
        SFX_VOL             = 81,
        /// <summary>
        /// Rows 82 to 87 hold six controller tips in a fixed order: swim, swim fast, attack, dash
        /// attack, mid-air jump, stranded jump. Their English text names the left stick, R2, X and
        /// CIRCLE. The three _PC_ sets further down repeat the same order of six.
        /// </summary>
        GAME_TIP_SWIM       = 82,
        GAME_TIP_SWIMFAST   = 83,
        GAME_TIP_ATTACK     = 84,
        GAME_TIP_DASHATTACK = 85,
        GAME_TIP_MIDAIRJUMP = 86,
        GAME_TIP_STRANDEDJUMP = 87,
        /// <summary>
        /// Rows 88 to 94 are control labels. CONTROLS_R2 (89) is just R2, while 93 and 94 are full
        /// sentences about using dash attack to jump. All of them use the R2-style names, and the
        /// PC variants sit at 202 and 203.
        /// </summary>
        CONTROLS_BOOST      = 88,
        CONTROLS_R2         = 89,
        CONTROLS_SWIM       = 90,
        CONTROLS_ATTACK     = 91,
        CONTROLS_DASH_ATTACK = 92,
        CONTROLS_DASH_AIR   = 93,
        CONTROLS_DASH_STRANDED = 94,
        /// <summary>
        /// The SHOAL_ keys fill rows 95 to 117, but SHOAL_CRAB and SHOAL_LOBSTER sit at 132 and
        /// 133. A loop over the range from SHOAL_TRIANGLE to SHOAL_CROCODILE therefore misses those
        /// two.
        /// </summary>
        SHOAL_TRIANGLE      = 95,
        SHOAL_PUFFER        = 96,
        SHOAL_PUFFER_PURPLE = 97,  
        SHOAL_TUNA          = 98,
        SHOAL_DIVER         = 99,
        SHOAL_LIONFISH      = 100,
        SHOAL_JELLY_GREEN   = 101,
        SHOAL_JELLY_PINK    = 102,
        SHOAL_JELLY_SQUARE  = 103,
        SHOAL_TURTLE        = 104,
        SHOAL_TURTLE_BABY   = 105,
        SHOAL_KILLERWHALE_BABY = 106,
        SHOAL_DEEPSEA_VIPER = 107,
        SHOAL_DEEPSEA_ANGLER = 108,
        SHOAL_DOLPHIN       = 109,
        SHOAL_COD           = 110,
        SHOAL_SEAGULL       = 111,
        SHOAL_GOOSE         = 112,
        SHOAL_SWIMMERS      = 113,
        SHOAL_PIRANHA       = 114,
        SHOAL_EEL           = 115,
        SHOAL_NARWHAL       = 116,
        SHOAL_CROCODILE     = 117,
        /// <summary>
        /// Rows 118 to 121 are the four enemy lines, which come straight after the shoal block and
        /// read as food puns in English.
        /// </summary>
        ENEMY_KILLERWHALE   = 118,
        ENEMY_STINGRAY      = 119,
        ENEMY_SWORDFISH     = 120,
        ENEMY_ALIENFISH     = 121,
        /// <summary>
        /// TAKE_DAMAGE (122) reads OUCH!. It is a different row from DAMAGE_INFLICTED (135), which
        /// reads DAMAGE INFLICTED!.
        /// </summary>
        TAKE_DAMAGE         = 122,
        /// <summary>
        /// Rows 123 to 126 hold two save-slot titles, each followed by its description. The English
        /// and Italian rows are in mixed case, while the French, Spanish and German rows are upper
        /// case.
        /// </summary>
        SAVE_SAVEDATA       = 123,
        SAVE_SAVEDATA_DESCR = 124,
        SAVE_SCOREDATA      = 125,
        SAVE_SCOREDATA_DESCR = 126,
        /// <summary>
        /// Rows 127 to 131 hold prompt texts. PROMPT_SAVING (130) reads ACCESSING DISK, and its
        /// description at 131 asks the player not to quit or switch off.
        /// </summary>
        PROMPT_SELECT       = 127,
        PROMPT_BACK         = 128,
        PROMPT_SKIP         = 129,
        PROMPT_SAVING       = 130,
        PROMPT_SAVING_DESCR = 131,
        /// <summary>
        /// These two shoal keys come after the prompts, not inside 95 to 117, so their rows also
        /// sit at 132 and 133 in every table.
        /// </summary>
        SHOAL_CRAB          = 132,
        SHOAL_LOBSTER       = 133,
        /// <summary>
        /// Row 134 reads the controller-disconnected notice in each table.
        /// </summary>
        SYSTEM_CONTROLLER_DISCONNECTED = 134,
        DAMAGE_INFLICTED    = 135,
        /// <summary>
        /// Rows 136 to 139 hold the special-move labels: DASH DEATH!, DEATH FROM ABOVE!, ZIG ZAG
        /// DOOM! and VIOLENCE VORTEX! in English.
        /// </summary>
        SPECIAL_DASHDEATH   = 136,
        SPECIAL_SKYDIVE     = 137,
        SPECIAL_ZAGZAG      = 138,
        SPECIAL_VORTEX      = 139,
        /// <summary>
        /// Row 140 ends with a colon in English (TO UNLOCK NEXT ZONE:) but not in the French row,
        /// and row 141 announces a new zone.
        /// </summary>
        ZONE_COLLECTIBLE_MSG = 140,
        ZONE_UNLOCKED_MSG   = 141,
        /// <summary>
        /// The 21 intro subtitles fill rows 142 to 162, so SUB_INTRO_n has the value 141+n;
        /// SUB_INTRO_10 is 151. Most rows are quoted speech with escaped double quotes. Rows 156 to
        /// 158 are sound cues between asterisks, and row 159 is an ellipsis.
        /// </summary>
        SUB_INTRO_1         = 142,
        SUB_INTRO_2         = 143,
        SUB_INTRO_3         = 144,
        SUB_INTRO_4         = 145,
        SUB_INTRO_5         = 146,
        SUB_INTRO_6         = 147,
        SUB_INTRO_7         = 148,
        SUB_INTRO_8         = 149,
        SUB_INTRO_9         = 150,
        SUB_INTRO_10        = 151,    
        SUB_INTRO_11        = 152,
        SUB_INTRO_12        = 153,
        SUB_INTRO_13        = 154,
        SUB_INTRO_14        = 155,
        SUB_INTRO_15        = 156,
        SUB_INTRO_16        = 157,
        SUB_INTRO_17        = 158,
        SUB_INTRO_18        = 159,
        SUB_INTRO_19        = 160,
        SUB_INTRO_20        = 161,
        SUB_INTRO_21        = 162,
        /// <summary>
        /// The 11 ending subtitles fill rows 163 to 173, so SUB_END_n is 162+n; SUB_END_11 is 173,
        /// whose English row is the paper-based-shark line.
        /// </summary>
        SUB_END_1           = 163,
        SUB_END_2           = 164,
        SUB_END_3           = 165,
        SUB_END_4           = 166,
        SUB_END_5           = 167,
        SUB_END_6           = 168,
        SUB_END_7           = 169,
        SUB_END_8           = 170,
        SUB_END_9           = 171,
        SUB_END_10          = 172,
        SUB_END_11          = 173,
        /// <summary>
        /// Rows 174 to 177 hold one quoted line per zone, in the same zone order as ZONE_1 to
        /// ZONE_4.
        /// </summary>
        SUB_AMERICA         = 174,
        SUB_ASIA            = 175,
        SUB_AFRICA          = 176,
        SUB_ARCTIC          = 177,
        /// <summary>
        /// Row 178 asks whether to overwrite save data that belongs to another user, and row 179
        /// says loading has stopped. BTN_YES and BTN_NO come right after them as the answers.
        /// </summary>
        BIND_MSG_1          = 178,
        BIND_MSG_2          = 179,
        /// <summary>
        /// Rows 180 and 181 are the last rows the French table has; its row 181 reads NON. The
        /// English row 181 reads NOOO rather than NO.
        /// </summary>
        BTN_YES             = 180,
        BTN_NO              = 181,
        /// <summary>
        /// This is the first key past the end of the French table. With French active, Text sees
        /// 182 &gt;= 182 and returns the English CONTROLLER NOT FOUND!. Every key from here to 206
        /// does the same whenever a table ends before it.
        /// </summary>
        PROMPT_CONTROLLER   = 182,
        PROMPT_CONTROLLER_DESCR = 183,
        /// <summary>
        /// The first PC tip set, at rows 184 to 189, keeps the six-tip order of rows 82 to 87 but
        /// names RT, A and B instead of R2, X and CIRCLE.
        /// </summary>
        GAME_TIP_SWIM_PC_1      = 184,
        GAME_TIP_SWIMFAST_PC_1  = 185,
        GAME_TIP_ATTACK_PC_1    = 186,
        GAME_TIP_DASHATTACK_PC_1    = 187,
        GAME_TIP_MIDAIRJUMP_PC_1    = 188,
        GAME_TIP_STRANDEDJUMP_PC_1  = 189,
        /// <summary>
        /// The second PC set, at rows 190 to 195, uses the mouse and shift keys. Each set is six
        /// rows after the last, so GAME_TIP_ATTACK_PC_1, _PC_2 and _PC_3 are 186, 192 and 198.
        /// </summary>
        GAME_TIP_SWIM_PC_2      = 190,
        GAME_TIP_SWIMFAST_PC_2  = 191,
        GAME_TIP_ATTACK_PC_2    = 192,
        GAME_TIP_DASHATTACK_PC_2    = 193,
        GAME_TIP_MIDAIRJUMP_PC_2    = 194,
        GAME_TIP_STRANDEDJUMP_PC_2  = 195,
        /// <summary>
        /// The third PC set, at rows 196 to 201, uses the arrow keys, space, and Z or X. The tip at
        /// position p (0 to 5) of set k is 184 + 6*(k-1) + p: for the stranded jump in set 3 that
        /// is 184 + 12 + 5 = 201.
        /// </summary>
        GAME_TIP_SWIM_PC_3      = 196,
        GAME_TIP_SWIMFAST_PC_3  = 197,
        GAME_TIP_ATTACK_PC_3    = 198,
        GAME_TIP_DASHATTACK_PC_3    = 199,
        GAME_TIP_MIDAIRJUMP_PC_3    = 200,
        GAME_TIP_STRANDEDJUMP_PC_3  = 201,
        /// <summary>
        /// Row 202 reads BOOST RT and row 203 reads BOOST, which match CONTROLS_BOOST (88, BOOST
        /// R2) for the other two input styles.
        /// </summary>
        CONTROLS_BOOST_PC_CONTROLLER    = 202,
        CONTROLS_BOOST_PC = 203,
        /// <summary>
        /// Row 204 reads EXIT GAME? as a question. It is a different row from BTN_EXIT (45), which
        /// reads EXIT.
        /// </summary>
        EXIT_GAME   = 204,
        /// <summary>
        /// Row 205 is a second line under PROMPT_CONTROLLER_DESCR (183) and reads ONLY DOLPHINS USE
        /// KEYS. in English.
        /// </summary>
        PROMPT_CONTROLLER_DESCR_TWO = 205,
        /// <summary>
        /// This is the highest key. Locale_English needs at least 207 rows so that Text's English
        /// fallback can always read row 206.
        /// </summary>
        PROMPT_QUIT = 206
    }
    
    /// <summary>
    /// Holds 207 rows, one for every key from TIP_0 to PROMPT_QUIT. Text reads this array directly
    /// whenever the active table ends before the key, so it must stay the longest table, with a row
    /// for every key. The inline // numbers give the row index at several points, for example //52
    /// on LOADING and //178 on the overwrite question. _locale gets a reference to this array, not
    /// a copy, so changing one of its entries also changes what Text returns while English is
    /// active.
    /// </summary>
    public static string[] Locale_English = {
        "NO FISH IS AN ISLAND",
        "READING TIPS MAKES YOU WISER",
        "DON'T TELL ME THE SKY'S THE LIMIT WHEN THERE ARE FOOTPRINTS ON THE MOON",
        "MASSIVE INEQUALITIES IN SOCIETY CAN LEAD TO CIVIL UNREST",
        "AQUARIUMS ARE TRANSLUCENT CAGES FOR A FORGOTTEN GENERATION",
        "THE VISIBLE PART OF AN ICEBERG IS CALLED AN ICEBERG",
        "EATING WITH YOUR EYES CAN PERMANENTLY IMPAIR YOUR VISION",
        "LOOKING WITH YOUR MOUTH CAN CAUSE ACCIDENTS, ESPECIALLY AT NIGHT",
        "YOU HAVE TO PUT SOMETHING IN TO GET SOMETHING OUT",
        "SWIMMING WITH DOLPHINS MAKES YOU UNATTRACTIVE TO THE OPPOSITE SEX",
        "EATING MAKES YOU LESS HUNGRY",
        "MAKING UP STUPID TIPS HELPS YOU FEEL LESS LONELY DURING GAME DEVELOPMENT",
        "EATING AND MOVING CAN HELP WITH THE GROOVING",
        "AQUATIC LIFE HAS NO INTEREST IN SMARTPHONES",
        "FALLING SPRIGS OF BROCCOLI CAN BE DEADLY TO PASSING ANTS",
        "RECYCLING PAPER HELPS LOCAL AUTHORITIES MEET THEIR PAPER RECYCLING TARGETS",
        "INCREASING THE AMOUNT OF INFORMATION ON SCREEN DISTRACTS USERS WHEN LOADING",
        "THE VALUE OF YOUR INVESTMENT CAN GO DOWN AS WELL AS UP",
        "PEOPLE EXCESSIVELY KEEN ON OFFERING ADVICE ARE BEST AVOIDED",
        "INSULATING YOUR HOME CAN SAVE THOUSANDS",
        "NEVER TRUST A REPTILE",
        "ENERGY",       //21
        "SCORE",
        "TIME",
        "CLOCK",        //24
        "SCORE",
        "EATEN",
        "TIME",
        "MEDAL",
        "NONE",
        "BRONZE",
        "SILVER",
        "GOLD",     //32 
        "PLAY",
        "SCORES",
        "SPECIES",
        "PRIZES",
        "TRAINING",
        "SETTINGS",
        "CREDITS",
        "ZONE",
        "LEVEL",    //41
        "RESUME",
        "CONTINUE",
        "RESTART",
        "EXIT",
        "CONTROLS",
        "CLOSE",
        "AMERICAS",
        "ASIA",
        "AFRICA",
        "ARCTIC",
        "LOADING",  //52
        "HEALTH LOW!",
        "HEALTH CRITICAL!",
        "TIME RUNNING OUT!",
        "TIME CRITICAL!",
        "HIGHSCORE!",
        "PERFECT!",
        "FASTEST!",
        "LOCKED",
        "SCORE",        //61
        "SPEEDING",
        "EATEN",
        "RIGGED!",
        "REACTED!",
        "WASTED!",
        "CANNED!",     //67
        "IDEA+CONCEPT", //68
        "ART+STYLE",
        "TECH",
        "3D",
        "AUDIO",
        "FUNDED BY",    //73 
        "DESIGN TEAM",    //74
        "TITLE ANIMATIONS", //75    
        "LEVEL DESIGN",  //76
        "HI OSCAR!",    //77
        "HI MAVIS!",     //78
        "HELLO LUDMILA!",
        "MUSIC VOLUME",
        "SFX VOLUME",
        "USE LEFT STICK TO SWIM",
        "HOLD R2 TO SWIM FASTER",
        "PRESS X TO ATTACK",
        "PRESS CIRCLE TO DASH ATTACK",
        "PRESS CIRCLE TO JUMP MID-AIR",
        "PRESS CIRCLE TO JUMP WHEN STRANDED",
        "BOOST R2",
        "R2",
        "SWIM",
        "ATTACK",
        "DASH ATTACK",
        "USE DASH ATTACK TO JUMP ONCE IN MID-AIR!",
        "USE DASH ATTACK TO JUMP WHEN STRANDED!", //94
        "EQUILATERAL DOOM!",
        "PUFFED UP!",
        "PURPLE PUFF!",
        "GREY PREY!",
        "ENTERNAL DIVE!",
        "LIONFISH LAMENT!",
        "JELLY BELLY!",
        "STRAWBERRY JELLY!",
        "SQUARE MEAL!",
        "TURTLE TERROR!",  
        "BABY BONANZA!",
        "ORCA KORKER!",
        "DEEP SEA DINNER!",
        "DEEP FRIED!",
        "IQ DEFICIT!",
        "BATTERED!",
        "SEAGULL SANDWICH!",
        "GOOSEBERRIES!",
        "MAN FLAN!",
        "SNIP SNACK!",
        "EELY TASTY!",
        "SHARP TANG!",
        "CROCOLICIOUS!",
        "KILLER WAIL!",
        "STINGRAY SOUFFLÉ!",
        "SWORD ABOARD!",
        "DISH OF ALIENFISH!",
        "OUCH!",
        "Save Data",
        "Derrick's progress & settings are tucked away here",
        "Highscore Data",
        "This is where all Derrick's lovely highscores are hidden",
        "SELECT",
        "BACK",
        "SKIP",
        "ACCESSING DISK",
        "PLEASE DO NOT QUIT, SWITCH OFF OR BE AFRAID WHEN YOU SEE ME",
        "FAB CRAB!",
        "STEAMED LOBSTER!",
        "THE CONTROLLER HAS BEEN DISCONNECTED, WHICH SEEMS A LITTLE FOOLHARDY",
        "DAMAGE INFLICTED!",
        "DASH DEATH!",
        "DEATH FROM ABOVE!",
        "ZIG ZAG DOOM!",
        "VIOLENCE VORTEX!",
        "TO UNLOCK NEXT ZONE:",
        "NEW ZONE UNLOCKED!",     //141
        "\"WHEEEE!\"",
        "\"I'M THE KING OF THE OCEAN\"",
        "\"THE OCEAN V.I.P.\"",
        "\"THERE IS ONLY ONE RULER HERE SON\"",
        "\"THE HUMAN\"",
        "\"WITH HIS WASTEFULNESS\"",
        "\"HIS LUST FOR POWER\"",
        "\"HIS VANITY\"",
        "\"HIS CURIOUS FLAMING TYRES IN THE SKY\"",
        "\"AND HIS INSATIABLE ENERGY DEMANDS\"",
        "\"YOU NEVER KNOW WHAT HE WILL DO NEXT\"",       //152
        "\"WHAT THE ?!?!\"", //153
        "\"WHAT DAD SAID!\"",
        "\"ARGHHHHHH\"",
        "*CLUNK*",
        "*CLUNK*",
        "*FURTHER CLUNKING*",
        "...",  //159
        "\"FATHER, MOTHER\"", //160
        "\"I WILL AVENGE YOUR DEATH\"",
        "\"AND PICK UP SOME BITS AND BOBS ALONG THE WAY\"",
        "\"SO MANY LIVES LOST\"",
        "\"SO MANY FISH BATTERED\"",
        "\"AND FOR WHAT??\"",
        "\"FOR THE HONOUR OF YOUR FAMILY\"",
        "\"LET THE HATRED GO, DERRICK\"",
        "\"NOW YOU ARE FREE TO SPREAD LOVE\"",
        "\"OH MY GOD!\"",    //169
        "\"OH MY GOD!!!\"", //170
        "\"DOUBLE RAINBOW!!\"",
        "\"THIS IS AMAZING\"",
        "\"I'M THE HAPPIEST PAPER-BASED SHARK IN THE WORLD!\"",
        "\"EAT SLICK AND DIE!\"",
        "\"BASK IN THE GLOW!\"",
        "\"BARREL OF LAUGHS!\"",
        "\"SORRY TO BE AN AEROSOL!\"",
        "SAVE DATA CANNOT BE USED AS IT BELONGS TO ANOTHER USER. THIS DATA WILL BE OVERWRITTEN. PROCEED?",                   //178 binding messages
        "LOADING HAS BEEN HALTED. PLEASE QUIT THE GAME.",
        "YES",
        "NOOO",
        "CONTROLLER NOT FOUND!",    //182
        "PLEASE PLAY WITH  A CONTROLLER!",  //183
        "USE LEFT STICK TO SWIM",   //184
        "HOLD RT TO SWIM FASTER",
        "PRESS A TO ATTACK",
        "PRESS B TO DASH ATTACK",
        "PRESS B TO JUMP MID-AIR",
        "PRESS B TO JUMP WHEN STRANDED",
        "POINT MOUSE IN DIRECTION YOU WANT TO SWIM",     //190
        "HOLD LEFT OR RIGHT SHIFT TO SWIM FASTER",
        "PRESS LEFT MOUSE BUTTON TO ATTACK",
        "PRESS RIGHT MOUSE BUTTON TO DASH ATTACK",
        "PRESS RIGHT MOUSE BUTTON TO JUMP MID-AIR",
        "PRESS RIGHT MOUSE BUTTON TO JUMP WHEN STRANDED",
        "USE DIRECTIONAL ARROWS TO SWIM",
        "HOLD LEFT OR RIGHT SHIFT TO SWIM FASTER",    //197
        "PRESS SPACE TO ATTACK",
        "PRESS Z or X TO DASH ATTACK",
        "PRESS Z or X TO JUMP MID-AIR",
        "PRESS Z or X TO JUMP WHEN STRANDED",
        "BOOST RT",     //202
        "BOOST", //203
        "EXIT GAME?",
        "ONLY DOLPHINS USE KEYS.",  //205
        "QUIT"
    };

    /// <summary>
    /// The French table has 182 rows, ending with NON at row 181. With French active, any key from
    /// 182 up reads the English row. For example, PROMPT_QUIT (206) returns QUIT. Rows must stay in
    /// enum order, because adding or dropping one row moves every later key onto the wrong text.
    /// </summary>
    public static string[] Locale_French = {
        "UN POISSON N'EST PAS UNE ISLE",
        "LIRE DES ASTUCES NOUS REND PLUS SAGE",
        "NE ME DIT PAS QUE LE CIEL EST LA LIMITE QUAND IL Y A DES EMPREINTES SUR LA LUNE",
        "DE TROP GRANDES INEGALITÉS PEUVENT AMENER À DES TENSIONS DANS LA SOCIÉTÉ",
        "LES AQUARIUMS SONT DES CAGES TRANSPARENTES POUR LES GENERATIONS OUBLIÉES",
        "LA PARTIE VISIBLE D'UN ICEBERG SE NOMME UN ICEBERG",
        "MANGER AVEC LES YEUX PEUVENT RENDRE AVEUGLE",
        "REGARDER AVEC L'ESTOMAC PEUT AMENER À DES ACCIDENTS ET EN PLUS PARTICULIEREMENT LA NUIT",
        "IL FAUT S'INVESTIR POUR POUVOIR AVOIR DES RESULTATS",
        "NAGER AVEC DES DAUPHINS NE VOUS REND PAS TRÈS ATTIRANT",
        "MANGER DONNE FAIM",
        "MON AÉROGLISSEUR EST PLEIN D'ANGUILLES",
        "MANGER ET BOUGER VOUS AMENERA LOIN",
        "LA VIE AQUATIQUE SE FOU DES SMARTPHONES",
        "DES TIGES DE BROCCOLI QUI TOMBENT N'EST PAS BON POUR LES FOURMIS",
        "RECYCLER LE PAPIER AIDE LES AUTHORITÉS LOCALES À ATTEINDRE LEURS OBJECTIFS STATISTIQUE ",
        "LE PLUS IL Y A D'INFORMATION SUR L'ÉCRAN LE PLUS LE JOUEUR SERA CONFU",
        "LA VALEUR DE VOTRE INVESTISSEMENT PEUT AUSSI BIEN AUGMENTER QUE DIMINUER",
        "IL VAUT MIEUX EVITER LES GENS QUI VEULENT TOUJOURS DONNER CONSEIL",
        "BIEN ISOLER SON LOGEMENT PEUT VOUS FAIRE FAIRE BEAUCOUP D'ECONOMIES",
        "NE VOUS FIER JAMAIS AUX REPTILES",
        "ENERGIE",       //21
        "SCORE",
        "L'HEURE",
        "HORLOGE",        //24
        "SCORE",
        "MANGÉ",
        "L'HEURE",
        "MEDAILLE",
        "RIEN",
        "BRONZE",
        "ARGENT",
        "OR",     //32 
        "JOUER",
        "SCORES",
        "ESPÈCES",
        "PRIX",
        "FORMATION",
        "PARAMÈTRES",
        "GENERIQUE",
        "ZONE",
        "NIVEAU",    //41
        "REPRENDRE",
        "CONTINUER",
        "REDÉMARRER",
        "SORTIE",
        "MANETTE",
        "FERMER",
        "AMÉRIQUES",
        "ASIE",
        "AFRIQUE",
        "ARCTIQUE",
        "TÉLÉCHARGEMENT",  //52
        "BAISSE DE SANTÉ!",
        "MAUVAISE SANTÉ!",
        "LE TEMPS S'ECOULE!",
        "LE TEMPS PRESSE!",
        "SCORE ELEVÉ",
        "PARFAIT",
        "LE PLUS VITE",
        "FERMÉ",
        "SCORE",        //61
        "VITESSE",
        "MANGÉ",
        "TRUQUE",
        "REAGI",
        "GASPILLÉ",
        "VIRÉ",     //67
        "IDÉE+THEORIE", //68
        "L'ART+MODE",
        "TECH",
        "3D",
        "SON",
        "CRÉE PAR",    //73 
        "DESIGNERS",    //74
        "séquence de titre", //75    
        "NIVEAU DE DESIGN",  //76
        "HI OSCAR",    //77
        "HI MAVIS",     //78
        "HELLO LUDMILA",
        "SON POUR LA MUSIQUE",
        "SON POUR LES EFFETS SPECIAUX",
        "UTILISER LA JOYSTICK GAUCHE POUR NAGER",
        "APPUYER LONGUEMENT SUR R2 POUR NAGER PLUS VITE",
        "APPUYER SUR X POUR ATTAQUER",
        "APPUYER SUR ROND POUR UNE ATTAQUE RAPIDE",
        "APPUYER SUR ROND POUR SAUTER",
        "APPUYER SUR ROND POUR SAUTER LORSQUE COINCÉ",
        "R2 POUR ALLER PLUS VITE",
        "R2",
        "NAGER",
        "ATTAQUER",
        "ATTAQUE RAPIDE",
        "UTILISER ATTAQUE RAPIDE POUR SAUTER UNE FOIS EN L'AIR",
        "UTILISER ATTAQUE RAPIDE POUR SAUTER QUAND COINCÉ", //94
        "FIN DU MONDE",
        "A BLOC",
        "A BLOC VOILET",
        "PROIE GRISE",
        "PLONGÉE ÉTERNELLE",
        "POISSON LION EN PLEURS",
        "MÉDUSES DELICIEUSES",
        "MÉDUSE EN FRAMBOISE",
        "BON REPAS",
        "TORTUE TERREUR",
        "BABY BOUM",
        "FILET D'ORQUE",
        "FRUITS DE MER",
        "FRI",
        "DÉFICITE DE QI",
        "PANNÉ",
        "SANDWICH DE CIGALE",
        "FOIE GRAS",
        "STEAK D'HUMAIN",
        "PINCE PINCE",
        "ANGUILLE LANGUILLE",
        "AMER DE LA MER",
        "CROCODÉLICIEUX",
        "ORQUE DE LA MORT",
        "RAIE SOUFFLÉE",
        "EPÉE D'ESPADON",
        "POISSON EXTRA-TERRESTRE",
        "AÏE",
        "SAUVEGARDER",
        "LES PARAMÈTRES DE DERRICK SONT ICI",
        "DONNÉES DE HAUTS SCORES",
        "LES HAUTS SCORES DE DERRICK SONT ICI",
        "SELECTIONNER",
        "RETOUR",
        "IGNORER",
        "ACCÉDER AU DISQUE",
        "NE PAS QUITTER OU ETTEINDRE SINON GARE À LA PROCHAINE RENCONTRE",
        "SUPER CRAB",
        "HOMARD À LA VAPEUR",
        "LA MANNETTE EST DÉCONNECTÉE",
        "DOMMAGES INFLIGÉS",
        "TORPILLER",
        "MORT DU CIEL",
        "ZIG ZAG MORTE",
        "TOURBILLON VIOLENT",
        "ALLER À LA ZONE SUIVANTE",
        "NOUVELLE ZONE DEBLOQUÉE",     //141
        "\"OUAH!!!\"",
        "\"JE SUIS LE ROI DE L'OCÉAN\"",
        "\"LE V.I.P DE L'OCÉAN\"",
        "\"LL  N'Y EN A QU'UN QUI FAIT LA LOI ICI MON FILS\"",
        "\"L’HOMME\"",
        "\"AVEC SON DON DU GASPILLAGE\"",
        "\"SA SOIF DE POUVOIR\"",
        "\"SON ARROGANCE\"",
        "\"SES PNEU EN CAOUTCHOU BIZARRE EN FEU DANS LE CIEL\"",
        "\"ET SON BESOIN D'ÉNERGIE INSATIABLE\"",
        "\"ON NE SAIT JAMAIS À QUOI S'ATTENDRE DE LUI\"",       //152
        "\"QUOI?!!\"",
        "\"CE QUE PAPA A DIT\"",
        "\"AHHHHHHHH\"",
        "CLIC",
        "CLAC",
        "ET ENCORE CLIC",
        "...",  //159
        "\"PAPA, MAMAN\"", //160
        "\"JE VENGERAI VOTRE MORT\"",
        "\"ET JE RAMÈNERAI DES TRUCS SUR MON CHEMIN\"",
        "\"TELLEMENT DE VIES ONT ÉTÉ PERDUES\"",
        "\"TELLEMENT DE POISSONS ONT ÉTÉ TUÉS\"",
        "\"ET POURQUOI?\"",
        "\"POUR L'HONNEUR DE TA FAMILLE\"",
        "\"DERRICK, LA HAINE C'EST PAS BON\"",
        "\"MAINTENANT, TU ES LIBRE DE RÉPANDRE L'AMOUR\"",
        "\"OH, MON DIEU!\"",   //169
        "\"OOH MON DIEU!\"", //170
        "\"DEUX ARC-EN-CIEL!\"",
        "\"C'EST MAGNIFIQUE!\"",
        "\"JE SUIS LE PLUS HEUREUX DES REQUINS EN PAPIER\"",
        "\"BADABOUM!\"",
        "\"JE ME FAIS GRILLER MAINTENANT\"",
        "\"QUELS BARILS DE FOU!\"",
        "\"BONJOUR LE RECHAUFFEMENT DE LA PLANÈTE!\"",
        "DONNÉES DE SAUVEGARDE NE PEUT PAS ÊTRE UTILISÉ CAR IL APPARTIENT À UN AUTRE UTILISATEUR. CELA DONNÉES SERONT ÉCRASÉES. PROCEDER?",                   //178 binding messages
        "CHARGEMENT A ÉTÉ ARRÊTÉE. S'IL VOUS PLAÎT QUITTER LE JEU.",
        "OUI",
        "NON"
    };

    /// <summary>
    /// The Spanish table follows the same layout and inline row markers as the French one, ending
    /// with its yes and no rows. Keys after that, such as PROMPT_QUIT (206), read the English row
    /// through Text. Some neighbouring keys share a string here, for example both puffer rows read
    /// ¡INFLADO!.
    /// </summary>
    public static string[] Locale_Spanish = {
        "NINGUN PEZ ES UNA ISLA",
        "LEER CONSEJOS TE HACE MAS SABIO",
        "NO ME DIGAS QUE EL CIELO ES EL LIMITE CUANDO HAY PISADAS EN LA LUNA",    
        "GRANDES DESIGUALDADES SOCIALES PUEDEN LLEVAR A DISTURBIOS CIVILES",
        "LACUARIOS SON JAULAS TRANSLUCIDAS PARA UNA GENERACION OLVIDADA",
        "LA PARTE VISIBLE DE UN ICEBERG SE LLAMA ICEBERG",
        "COMER CON LOS OJOS PUEDE DAÑARTE LA VISTA PERMANENTEMENTE",
        "MIRAR CON LA BOCA PUEDE CAUSAR ACCIDENTES, SOBRE TODO POR LA NOCHE",
        "SIEMRPE HAY QUE PONER ALGO PARA SACAR ALGO",
        "NADAR CON DELFINES TE HACE ATRACTIVO AL SEXO OPUESTO",
        "EL COMER TE HACE TENER MENOS HAMBRE",
        "INVENTARTE CONSEJOS NO TE HACE SENTIRTE TAN SOLO CUANDO ESTAS DESARROLLANDO UN JUEGO",
        "¡MUEVE EL ESQUELETO!",
        "A LA VIDA ACUATICA NO LE INTERESAN LOS SMARTPHONES",
        "TROCITOS DE BRECOL PUEDEN RESULTAR MORTALES PARA LAS HORMIGAS PASAJERAS",
        "MI AERODESLIZADOR ESTA LLENO DE ANGUILAS",
        "QUIERO ALQUILAR UN BARCO",
        "EL VALOR DE TU INVERSION PUEDE AUMENTAR O DISMINUIR, NUNCA SE SABE",
        "ES MEJOR EVITAR A LA GENTE EMPEÑADA EN DAR CONSEJOS",
        "AISLAR LA CASA TE PUEDE AHORRAR MUCHO DINERO",
        "JAMAS CONFIES EN UN REPTIL",
        "ENERGIA",       //21
        "PUNTUACION",
        "TIEMPO",
        "RELOJ",        //24
        "PUNTUACION",
        "COMIDO",
        "TIEMPO",
        "MEDALLA",
        "NINGUNO",
        "BRONCE",
        "PLATA",
        "ORO",     //32 
        "JUGAR",
        "PUNTUACIONES",
        "ESPECIES",
        "PREMIOS",
        "ENTRENAMIENTO",
        "SETTINGS",
        "CREDITOS",
        "ZONA",
        "NIVEL",    //41
        "REANUDAR",
        "CONTINUAR",
        "REINICIAR",
        "SALIR",
        "CONTROLES",
        "CERRAR",
        "AMERICA",
        "ASIA",
        "AFRICA",
        "ARTICO",
        "CARGANDO",  //52
        "SALUD BAJA",
        "SALUD CRITICA",
        "TIEMPO ACABANDO",
        "TIEMPO CRITICO",
        "ALTA PUNTUACION",
        "PERFECTO",
        "EL MAS RAPIDO",
        "BLOQUEADO",
        "PUNTUACION",        //61
        "VELOCIDAD",
        "COMIDO",
        "EQUIPADO",
        "REACCIONADO",
        "DESTROZADO",
        "ENLATADO",     //67
        "CONCEPTO", //68
        "ARTE+ESTILO",
        "TECH",
        "3D",
        "AUDIO",
        "FINANCIADO POR",    //73 
        "DISENADORES",    //74
        "ANIMACIONES DEL TITULO", //75    
        "DISENO DEL NIVEL",  //76
        "¡HI OSCAR!",    //77
        "¡HI MAVIS!",     //78
        "¡HOLA LUDMILA!",
        "VOLUMEN DE MUSICA",
        "VOLUMEN SFX",
        "USAR EL JOYSTICK IZQUIERDO PARA NADAR",
        "MANTENER R2 PARA NADAR MAS RAPIDO",
        "PRESIONAR X PARA ATACAR",
        "PRESIONAR CIRCULO PARA ATACAR PRECIPITADAMENTE",
        "PRESIONAR CIRCULO PARA SALTAR EN MEDIO DEL AIRE",
        "PRESIONAR CIRCULO PARA SALTAR CUANDO ESTES ATASCADO",
        "RAPIDO R2",
        "R2",
        "NADAR",
        "ATAQUE",
        "ATAQUE PRECIPI- TADO",
        "USAR ATAQUE PRECIPITADO PARA SALTAR UNA VEZ QUE ESTES EN MEDIO DEL AIRE",
        "USAR ATAQUE PRECIPITADO PARA SALTAR CUANDO ESTES ATASCADO", //94
        "¡DESTINO EQUILATERO!",
        "¡INFLADO!",
        "¡INFLADO!",
        "¡AL RICO ATUN!",
        "HASTA LA VISTA, BUCEADORES",
        "¡A LOS LEONES !!!!!",
        "¡TOMA MEDUSA!",
        "¡TOMA MEDUSA!",
        "¡TOMA MEDUSA!",
        "EL TERROR DE LAS TORTUGAS",  
        "¡HASTA LA VISTA, BABY!",
        "BYE BYE BALLENITA",
        "¡EN EL FONDO DEL MAR!",
        "¡EN EL FONDO DEL MAR!",
        "DEFICIT INTELECTUAL",
        "REBOZADO",
        "SANDWICH DE GAVIOTA",
        "PATE DE GANSO",
        "¡CORTO NADO!",
        "¡ADIOS PIRAÑAS!",
        "ANGUILA EMPANADA…",
        "¡AL RICO PEZ ESPADA!",
        "¡AL RICO COCODRILO!",
        "¡TOMA BALLENA!",
        "¡SOUFFLE DE PEZ RAYA!",
        "¡PEZ ESPADA A BORDO!",
        "¡PESCADITO ALIENIGENA!",
        "¡AYYY!!!",
        "SALVAR DATOS",
        "EL PROGRESO DE DERRICK Y LOS SETTINGS SE ENCUENTRAN AQUI ESCONDIDOS",
        "PUNTUACIOJN MAS ALTA",
        "AQUI ES DONDE ESTAN ESCONDIDAS LAS MARAVILLOSAS ALTAS PUNTUACIONES DE DERRICK",
        "SELECCIONAR",
        "ATRAS",
        "SALTAR",
        "CARGANDO DISCO",
        "POR FAVOR NO APAGUES O TE ARREPENTIRAS",
        "¡AL RICO CANGREJO!",
        "LANGOSTA AL VAPOR",
        "EL MANDO HA SIDO DESCONECTADO, LO CUAL PARECE UN POCO TEMERARIO",
        "DAÑO INFLINGIDO",
        "AVANCE RAPIDO",
        "PARACAIDAS!",
        "ZIG ZAG",
        "TORNADO DEL TERROR",
        "PARA DESBLOQUEAR LA SIGUIENTE ZONA:",
        "¡NUEVA ZONA DESBLOQUEADA!",     //141
        "\"YUJUUUU!\"",
        "\"SOY EL REY DEL OCEANO\"",
        "\"EL V.I.P. DEL OCEANO\"",
        "\"AQUI EL QUE MANDA SOY YO\"",
        "\"EL HUMANO\"",
        "\"CON SUS DESPILFARROS\"",
        "\"SU AMBICION DE PODER\"",
        "\"SU VANIDAD\"",
        "\"SUS CURIOSOS ARDIENTES NEUMATICOS EN EL CIELO\"",
        "\"Y SUS INSACIABLES DEMANDAS DE ENERGIA\"",
        "\"NUNCA SE SABE POR DONDE VA A SALIR\"",       //152
        "\"QUE???\"", //153
        "\"LO QUE DIJO PAPA!\"",
        "\"NOOOOOOOO\"",
        "\"GOLPETAZO\"",
        "\"GOLPETAZO\"",
        "\"OTRO GOLPETAZO\"",
        "...",  //159
        "\"PADRE, MADRE\"", //160
        "\"VENGARE SU MUERTE\"",
        "\"Y RECOGER ALGUNAS COSITAS POR EL CAMINO\"",
        "\"TANTAS VIDAS PERDIDAS\"",
        "\"TANTOS PESCADOS REBOZADOS\"",
        "\"Y PARA QUE??\"",
        "\"POR EL HONOR DE TU FAMILIA\"",
        "\"DEJA DE ODIAR, DERRICK\"",
        "\"AHORA ESTAS LIBRE PARA DERROCHAR AMOR\"",
        "\"DIOS MIO!\"",    //169
        "\"DIOS MIO!!!\"", //170
        "\"DOBLE ARCO IRIS\"",
        "\"ESTO ES ALUCINANTE\"",
        "\"SOY EL TIBURON DE PAPEL MAS FELIZ DEL MUNDO\"",
        "\"TOMA MAREA NEGRA!\"",
        "\"BUENA REACCION!\"",
        "\"JAMAS ME LO HE PASADO TAN BIEN!\"",
        "\"MENUDA LA HE ARMADO!\"",
        "GUARDAR DATOS NO PUEDE SER USADO COMO PARTE DE OTRO USUARIO. ESTOS DATOS SE SOBRESCRIBE. PROCEDER?",                   //178 binding messages
        "CARGANDO HA SIDO DETENIDO. POR FAVOR SALIR DEL JUEGO.",
        "SÍ",
        "NO"
    };

    /// <summary>
    /// The German table follows the same row order and ends with JA and NEIN. Keys past its end,
    /// from the controller prompts and PC tips up to PROMPT_QUIT, come from Locale_English.
    /// </summary>
    public static string[] Locale_German = {
        "KEIN FISCH IST EINE INSEL",
        "LESEN MACHT SCHLAU",
        "SAG MIR NICHT DER HIMMEL IST MEIN LIMIT WENN ES FUSSSPUREN AUF DEM MOND GIBT",
        "UNGERECHTIGKEIT IST DOOF",
        "AQUARIEN SIND BELEUCHTETE KÄFIGE EINER VERGESSENEN GENERATION",
        "DIE SPITZE VOM EISBERG NENNT MAN EISBERG",
        "MIT DEN AUGEN ESSEN IST SCHLECHT FÜR DIE SICHT",
        "MIT DEM MUND ZUSCHAUEN KANN ZU UNFÄLLEN FÜHREN, VORALLEM NACHTS",
        "DU MUSST WAS REINSTECKEN UM WAS RAUSZUKOMMEN",
        "MIT DELFINEN SCHWIMMEN MACHT NICHT SCHLAUER ALS MAN SCHON IST",
        "ESSEN MACHT WENIGER HUNGRIG",
        "DOOFE SPRÜCHE ERFINDEN MACHT WENIGER EINSAM WÄREND DES LANGEN SPIELE ENTWICKLUNGS PROZESSES",
        "ESSEN UND BEWEGEN MACHT GLÜCKLICH IM LEBEN",
        "UNTERWASSER BRAUCHT MAN KEIN HANDY",
        "BROCCOLI METEORITEN KÖNNEN TÖTLICH FÜR AMEISEN SEIN",
        "PAPIER ZU TRENNEN KANN ZU TRENNUNG VON PAPIEREN FÜHREN",
        "DAS ANSTEIGEN VON INFORMATION AUF DEM BILDSCHIRM LENKT VON LANGEN LADEZEITEN AB",
        "DER WERT VON INVESTITIONEN KANN ANSTEIGEN SOWOHL ALS AUCH ABFALLEN",
        "LEUTE DIE ZU VIELE TIPS GEBEN SIND ZU VERMEIDEN",
        "INSULIERUNG DES EIGENHEIMS KANN GEGEN ÜBERFLUTUNG HELFEN - MUSS ABER NICHT",
        "TRAUE NIE EINEM REPTIL",
        "ENERGY",       //21
        "PUNKTE",
        "ZEIT",
        "UHR",        //24
        "PUNKTE",
        "GEGESSEN",
        "ZEIT",
        "MEDAILLE",
        "KEINE",
        "BRONZE",
        "SILBER",
        "GOLD",     //32 
        "SPIELEN",
        "HISCORE",
        "SPEZIEN",
        "PREISE",
        "ÜBEN",
        "EINSTELLUNG",
        "CREDITS",
        "ZONE",
        "LEVEL",    //41
        "ZURÜCK",
        "WEITER",
        "NEUSTART",
        "BEENDEN",
        "STEUERUNG",
        "SCHLIESSEN",
        "AMERIKA",
        "ASIEN",
        "AFRIKA",
        "ARKTIS",
        "ES WIRD GELADEN",  //52
        "SCHLAPP!",
        "SEHR SCHLAPP!",
        "ZEIT LÄUFT AB!",
        "SCHNELL SCHNELL!",
        "HIGHSCORE",
        "PERFEKT",
        "SCHNELLSTER",
        "GESPERRT",
        "PUNKTE",        //61
        "TEMPO",
        "AUFGEFRESSEN",
        "TEPPICH!",
        "GLÜHEND!",
        "VER-TONNT!",
        "VERSPRÜHT!",     //67
        "KONZEPT", //68
        "KUNST",
        "TECHNIK",
        "3D",
        "MUSIK",
        "GESPONSERT VON",    //73 
        "DESIGN TEAM",    //74
        "TIITEL ANIMATION", //75    
        "LEVELS",  //76
        "HI OSCAR",    //77
        "HI MAVIS",     //78
        "HALLO LUDMILA",
        "LAUTSTÄRKE MUSIK",
        "LAUTSTÄRKE EFFEKTE",
        "BENUTZ LINKEN STICK ZUM SCHWIMMEN",
        "HALT R2 UM SCHNELLER ZU SCHWIMMEN",
        "DRÜCK X FUER DIE ATTACKE",
        "DRÜCK KREIS FUER DIE FLITZATTACKE",
        "DRÜCK KREIS ZUM SPRINGEN WENN IN DER LUFT",
        "DRÜCK KREIS ZUM SPRINGEN WENN GESTRANDET",
        "SCHNELLER SCHWIMMEN R2",
        "R2",
        "SCHWIMM",
        "ATTACKE",
        "FLITZATTACKE",
        "DRÜCK VORWÄRTSATTACKE UM ZU SPRINGEN WENN SCHON IN DER LUFT",
        "DRÜCK VORWÄRTSATTACKE UM ZU SPRINGEN WENN GESTRANDET", //94
        "DUSSLIGE DREIECKE!",
        "AUFGEDUNSEN!",
        "LILA AUFGEDUNSEN!",
        "FISCHFUTTER!",
        "ABGETAUCHT!",
        "GEFEUERT!",
        "QUALLEN FALLE!",
        "ERDBEER SCHLABBER!",
        "BOX FRASS!",
        "SCHILDKRÖTEN PUDDING!",  
        "BABIE KARNEVAL!",
        "ORKA ALARM!",
        "TIEFSEE SCHMAUS!",
        "GUT FRITTIERT!",
        "IQ GEHABT!",
        "PANIERT SERVIERT!",
        "MÖVEN SANDWICH",
        "VOGELFUTTER",
        "MENSCH MEIER!",
        "KRABBEN SALAT!",
        "GEAALT!",
        "VERSCHÄRFT!",
        "KROKOLECKER",
        "ORCA OH LA LA",
        "AUSGE-ROCHT!",
        "SCHWERT LOS!",
        "VERTEUFELT!",
        "OUCH",
        "DATEN SPEICHERN",
        "DERRICK'S FORTSCHRITT & EINSTELLUNGEN SIND HIER VERSTECKT",
        "HIGHSCORE DATEN",
        "HIER SIND DERRICKS HIGHSCORES VERSTECKT",
        "AUSWÄHLEN",
        "ZURÜCK",
        "ÜBERSPRINGEN",
        "GREIFE AUF DIE FESTPLATTE ZU",
        "BITTE SCHALT NICHT AUS ODER ERSCHRECK DICH WENN DU MICH SIEHST",
        "KRASSE KRABBE!",
        "HUMMER HAMMER!",
        "DER CONTROLLER WURDE ENTFERNT – DAS IST ABER WAGHALSIG!",
        "HAISCHÄDEN!",
        "TORPEDO TOD!",
        "TOD VON OBEN!",
        "ZICK-ZACK-BOOM!",
        "WIRBELWUT!",
        "UM DIE NÄCHSTE ZONE FREIZUGEBEN:",
        "NEUE ZONE FREIGEGEBEN",     //141
        "\"YIPPIE YEAH\"",
        "\"ICH BIN DER KÖNIG DER MEERE\"",
        "\"V.I.P. DES OZEANS\"",
        "\"HIER GIT'S NUR EINEN HERRSCHER, MEIN SOHN\"",
        "\"UND DAS IST DER MENSCH\"",
        "\"MIT SEINER VERSCHMUTZUNG\"",
        "\"SEINEM HUNGER NACH ENERGIE\"",
        "\"SEINER EITELKEIT\"",
        "\"SEINEN BRENNENDEN GUMMIREIFEN AM HORIZONT\"",
        "\"UND SEINER GIER NACH BRENNSTOFFEN\"",
        "\"MAN WEISS NIE WAS ER ALS NÄCHSTES AUSHECKT\"",       //152
        "\"WAS ZUM...?!?\"", //153
        "\"WAS HAT PAPA GESAGT!\"",
        "\"ARGHHHHH\"",
        "KLAPPER",
        "KLAPPER",
        "MEHR KLAPPERN",
        "...",  //159
        "\"PAPPA, MAMMA\"", //160
        "\"ICH WERDE EUREN TOD RÄCHEN\"",
        "\"UND SAMMEL UNTERWEGS NOCH EIN PAAR SACHEN EIN\"",
        "\"SO VIEL SINNLOSE TODE\"",
        "\"SO VIELE FISCHE IN DIE PFANNE GEHAUEN\"",
        "\"UND FÜR WAS??\"",
        "\"FÜR DIE EHRE DER FAMILIE\"",
        "\"NUN LASS DEN HASS RUHEN, DERRICK\"",
        "\"DU BIST JETZT EIN FREIER FISCH\"",
        "\"OH MEIN GOTT\"",    //169
        "\"OH MEIN GOTT\"", //170
        "\"DOPPELTER REGENBOGEN\"",
        "\"DAS IST JA DER OBERHAMMER!\"",
        "\"ICH BIN DER GLUECKLICHSTE PAPIER HAIFISH DER WELT\"",
        "\"GANZ SCHÖN SCHMIERIG!\"",
        "\"ZIEMLICH VERSTRAHLT!\"",
        "\"TONNENWEISE FASS-UNGLOS!\"",
        "\"ARME OZONSCHICHT!\"",
        "SPEICHERDATEN KÖNNEN NICHT VERWENDET WERDEN, DA SIE EINEM ANDEREN BENUTZER GEHÖREN. DIESE DATEN WERDEN ÜBERSCHRIEBEN. FORTSETZEN?",                   //178 binding messages
        "LADEN WURDE ANGEHALTEN. BITTE VERLASS DAS SPIEL.",
        "JA",
        "NEIN"
    };

    /// <summary>
    /// The Italian table follows the same row order and ends with SÌ and NO. Like the other
    /// non-English tables, it stops well short of row 206, so Text reads any later key from the
    /// English array.
    /// </summary>
    public static string[] Locale_Italian = {
        "NESSUN PESCE E' UN'ISOLA",
        "LEGGERE I SUGGERIMENTI TI RENDE PIU' SAGGIO",
        "NON DIRMI CHE IL CIELO HA DEI LIMITI QUANDO SIAMO GIA' STATI SULLA LUNA",
        "GRANDI DISUGUAGLIANZE NELLA SOCIETA' PORTANO A SOMMOSSE CIVILI",
        "GLI ACQUARI SONO PRIGIONI TRASLUCENTI PER UNA GENERAZIONE DIMENTICATA",
        "LA PARTE VISIBILE DI UN ICEBERG E' CHIAMATA UN ICEBERG",
        "MANGIARE CON GLI OCCHI PUO' PERMANENTEMENTE DANNEGGIARTI LA VISTA",
        "CERCARE CON BOCCA PUO' CAUSARE INCIDENTI, SPECIALMENTE DI NOTTE",
        "BISOGNA METTERCI QUALCOSA DENTRO PER TIRARCI QUALCOSA FUORI",
        "NUOTARE CON I DELFINI TI RENDE POCO ATTRAENTE AL SESSO OPPOSTO",
        "MANGIARE TI RENDE MENO AFFAMATO",
        "INVENTARE STUPIDI SUGGERIMENTI AIUTA A SENTIRSI MENO SOLI DURANTE IL GIOCO.",
        "MANGIARE E MUOVERSI TI AIUTA A SCAVARE LE GALLERIE",
        "LA VITA ACQUATICA NON HA NE' INTERNET NE TELEFONINI",
        "CIPOLLE E BROCCOLI CADENTI POSSO ESSERE LETALI PER LE FORMICHE DI PASSAGGIO",
        "RICICLARE LA CARTA AIUTA LE AUTORITA' LOCALI AD INCONTRARE I LORO BERSAGGI DI RICICLAGGIO",
        "AUMENTARE IL NUMERO DELLE INFORMAZIONI SU SCHERMO DISTRAE GLI UTENTI DURANTE IL CARIMENTO",
        "IL VALORE DEL TUO INVESTIMENTO PUO' ANDARE GIU' E SU'",
        "MEGLIO EVITARE LE PERSONE CHE DANNO TROPPO CONSIGLI",
        "ISOLARE LA CASA PUO' FARTI RISPARMIARE UN SACCO DI SOLDI",
        "MAI FIDARSI DI UN RETTILE",
        "ENERGIA",       //21
        "PUNTEGGIO",
        "TEMPO",
        "OROLOGIO",        //24
        "PUNTEGGIO",
        "MANGIATO",
        "TEMPO",
        "MEDAGLIA",
        "NESSUNO",
        "BRONZO",
        "ARGENTO",
        "ORO",     //32 
        "GIOCA",
        "PUNTEGGI",
        "SPECIE",
        "PREMI",
        "ALLENAMENTO",
        "PREFERENZE",
        "CREDITI",
        "ZONA",
        "LIVELLO",    //41
        "RIPRENDI",
        "CONTINUA",
        "RIPARTI",
        "ESCI",
        "CONTROLLI",
        "CHIUDI",
        "AMERICHE",
        "ASIA",
        "AFRICA",
        "ARTICO",
        "CARICAMENTO",  //52
        "ENERGIA BASSA!",
        "ENERGIA CRITICO!",
        "FRETTA!",
        "DAVVERO FRETTA!",
        "BUON PUNTEGGIO!",
        "PERFETTO!",
        "IL PIU' VELOCE!",
        "BLOCCATO",
        "PUNTEGGIO",//61
        "VELOCIZZARE",
        "MAGIATO",
        "EQUIPAGGIATO",
        "REAGISCI",
        "SPRECATO",
        "INSCATOLATO",     //67
        "IDEA+CONCEPT", //68
        "ART+STYLE",
        "TECNICA",
        "3D",
        "AUDIO",
        "FONDATO DA",    //73 
        "DESIGNERS",    //74
        "ANIMAZIONE TITOLI", //75    
        "DESIGN DEI LIVELLI",  //76
        "HI OSCAR!",    //77
        "HI MAVIS!",     //78
        "CIAO LUDMILA!",
        "VOLUME MUSICA",
        "VOLUME EFFETTI SPECIALI",
        "USA LA LEVETTA SINISTRA PER NUOTARE",
        "TIENI PREMUTO \"R2\" PER NUOTARE VELOCE",
        "PREMI X PER ATTACCARE",
        "PREMI CERCHIO PER LANCIARE L'ATTACCO",
        "PREMI CERCHIO PER SALTARE A MEZZ'ARIA",
        "PREMI CERCHIO PER SALTARE QUANDO TI TRANGOLANO",
        "SPINTA R2",
        "R2",
        "NUOTA",
        "ATTACCA",
        "LANCIA L'ATTACCO",
        "USA LANCIA L'ATTACCO PER SALTARE UNO VOLTA CHE SEI IN ARIA",
        "USA LANCIA L'ATTACCO PER SALTARE QUANDO TI STRANGOLANO", //94
        "DISASTRO EQUILATERALE",
        "SOFFIATO VIA!",
        "FUMATINA VIOLA!",
        "PREDA GRIGIA!",
        "TUFFO ETERNO!",
        "LAMENTO DEL PESCE LEONE",
        "JELLY BELLY",
        "GELATINA DI FRAGOLE!",
        "PASTO QUADRATO",
        "TERRORE DELLA TARTARUGA",  
        "BABY BONANZA",
        "ORCA KORKER",
        "CENA IN FONDO AL MARE!",
        "ROBA FRITTA!",
        "MANCANZA DI CERVELLO!",
        "IMPANATO E FRITTO!",
        "PANINO AL GABBIANO!",
        "PATE' DI ANATRA!",
        "PASTICCINO!",
        "CHELA DI GRANCHIO",
        "SNACK DI ANGUILLE",
        "PANINO ",
        "COCCODRILLO ALLA GRIGLIA",
        "FILETTO DI ORCA",
        "SOUFFLE' DI PESCE",
        "PESCE SPADA AL CARPACCIO",
        "PESCE ROMBO ALLA GRIGLIA",
        "AHI!",
        "Salvataggio dati",
        "I settaggi e progressi di Derrick son nascosti qui",
        "Il punteggio piu' alto",
        "Qui e' dove sono nascosti i punteggi che Derrick ama di piu'",
        "SELEZIONA",
        "INDIETRO",
        "SALTA",
        "ACCESSO DISCO",
        "NON USCIRE, SPEGNI O... OCCHIO QUANDO MI VEDI.",
        "OTTIMO QUESTO GRANCHIO",
        "ARAGOSTA AL VAPORE",
        "IL CONTROLLER E' STATO DISCONESSO, E' UNA MOSSA AVVENTATA",
        "DANNO SUBITO!",
        "LANCIA LA MORTE!",
        "MORTE DAL CIELO!",
        "DESTINO A ZIG ZAG!",
        "VORTICE DI VIOLENZA!",
        "PER SBLOCCARE LA PROSSIMA ZONA:",
        "NUOVA ZONA SBLOCCATA!",     //141
        "\"CIAO\"",
        "\"IO SONO IL RE DELL OCEANO\"",
        "\"L'OCEANO V.I.P\"",
        "\"C'E' UN SOLO DOMINATORE QUI, FIGLIUOLO\"",
        "\"GLI ESSERI UMANI\"",
        "\"E LA LORO IMMONDIZIA\"",
        "\"IL SUO BISOGNO DI POTERE\"",
        "\"LA SUA VANITA'\"",
        "\"LE SUE CURIOSE RUOTE FIAMMEGGIANTI NEL CIELO\"",
        "\"E IL SUO INSAZIABILE BISOGNO DI ENERGIA\"",
        "\"NON SAI MAI COSA POTRA' COMBINARE\"",       //152
        "\"COSA ?!?\"", //153
        "\"QUELLO CHE HA DETTO TUO PADRE\"",
        "\"ARGHHHHHH\"",
        "*CLUNK*",
        "*CLUNK*",
        "*ANCORA CLUNK*",
        "...",  //159
        "\"PADRE, MADRE\"", //160
        "\"IO VENDICHERO' LA VOSTRA MORTE\"",
        "\"E RACCOGLI UN PO DI COSINE STRADA FACENDO\"",
        "\"QUANTE VITE PERSE\"",
        "\"QUANTI PESCI UCCISI\"",
        "\"E PER COSA??\"",
        "\"PER L'ONORE DELLA TUA FAMIGLIA\"",
        "\"LASCIA PERDERE L'ODIO\"",
        "\"ORA SEI LIBERO DI DIFFONDERE AMORE\"",
        "\"OH MIO DIO\"",    //169
        "\"OH MIO DIO\"", //170
        "\"DOPPIO ARCOBALENO\"",
        "\"QUESTO E' FANTASTICO\"",
        "\"SONO IL PIU' FELICE SQUALO DI CARTA DEL MONDO\"",
        "\"HAI FATTO LA FINE CHE MERITAVI\"",
        "\"TI HO FATTO I RAGGI X\"",
        "\"BIDONI, SIETE STORIA, ORA!\"",
        "\"OH CHE CATASTROFE\"",
        "DATI SALVATI NON PUO ESSERE UTILIZZATO IN QUANTO APPARTENENTE A UN ALTRO UTENTE. QUESTI DATI VENGONO SOVRASCRITTI. PROCEDERE?",                   //178 binding messages
        "CARICAMENTO È STATA INTERROTTA. SI PREGA ESCI DAL GIOCO.",
        "SÌ",
        "NO"
    };    
    
    /// <summary>
    /// Game-side language choice used by SetEditorLanguage. It is separate from
    /// UnityEngine.SystemLanguage, which UseSystemLanguage maps on its own.
    /// </summary>
    public enum Languages
    {
        /// <summary>
        /// The members take the implicit values 0 to 4 in this order. Nothing ties these numbers to
        /// L or to UnityEngine.SystemLanguage: each table is chosen by name in a switch, so
        /// reordering these members does not change which table a language picks.
        /// </summary>
        English,
        French,
        Spanish,
        German,
        Italian   
    }
    
    /// <summary>
    /// The table Text reads from. Whichever setter ran last decides it, so a later
    /// UseSystemLanguage replaces an editor choice and the reverse.
    /// </summary>
    private static string[] _locale;
    
    /// <summary>
    /// Returns true for each of the five named Languages members. Only a value cast from an integer
    /// outside 0 to 4, such as (Languages)7, reaches the default case and returns false.
    /// </summary>
    public static bool CheckLanguageSupported(Languages lang)
    {
         switch (lang)
        {
            case Locale.Languages.English:    
            case Locale.Languages.French:
            case Locale.Languages.Spanish:
            case Locale.Languages.German:
            case Locale.Languages.Italian:
                return true;       
            default:
                return false;
        }        
    }
    
    /// <summary>
    /// Sets _locale to the table for the given game-side language and returns true, or returns
    /// false and changes nothing when CheckLanguageSupported rejects the value.
    /// </summary>
    public static bool SetEditorLanguage(Languages lang)
    {
        // Returning before the switch means an unsupported value leaves _locale as it was: the
        // previous table, or null if no setter has run yet.
        if (!Locale.CheckLanguageSupported(lang))
        {
            return false;
        }
        
        // This switch has no default case. Once the check above has passed, one of the five cases
        // always matches. Both switches must list the same members, or a value accepted above
        // could return true without setting _locale.
        switch (lang)
        {
            case Locale.Languages.English:
                _locale = Locale.Locale_English;
                break;       
            case Locale.Languages.French:    
                _locale = Locale.Locale_French;
                break;
            case Locale.Languages.Spanish:
                _locale = Locale.Locale_Spanish;
                break;
            case Locale.Languages.German:
                _locale = Locale.Locale_German;
                break;
            case Locale.Languages.Italian:
                _locale = Locale.Locale_Italian;
                break;
        }
        
        return true;
    }
    
    /// <summary>
    /// Chooses the table from the operating system language reported by Unity; its effect is the
    /// assignment to _locale.
    /// </summary>
    public static void UseSystemLanguage()
    {
        // Application.systemLanguage is Unity's report of the operating system language. It
        // returns a SystemLanguage value, not a Languages value, so this method keeps its own
        // five-case mapping.
        SystemLanguage lang = Application.systemLanguage;
        switch (lang)
        {
            case SystemLanguage.English:    
                _locale = Locale.Locale_English;
                break;
            case SystemLanguage.French:
                _locale = Locale.Locale_French;
                break;
            case SystemLanguage.Spanish:
                _locale = Locale.Locale_Spanish;
                break;
            case SystemLanguage.German:
                _locale = Locale.Locale_German;
                break;
            case SystemLanguage.Italian:
                _locale = Locale.Locale_Italian;
                break;
            // Any other system language, including SystemLanguage.Unknown, gets the English table,
            // so _locale is never null after this method runs.
            default:
                _locale = Locale.Locale_English;
                break;
        }
    }
    
    /// <summary>
    /// Returns the row at the key's integer value in the active table, or the row from
    /// Locale_English when the active table is too short for that key. For example, with French
    /// active: HUD_SCORE (22) returns SCORE from the French table, and PROMPT_QUIT (206) returns
    /// the English QUIT.
    /// </summary>
    public static string Text(Locale.L text)
    {
        // Needs SetEditorLanguage or UseSystemLanguage to have run first. If _locale is still
        // null, reading its Length throws a NullReferenceException. A negative value cast to L
        // fails this test and throws an IndexOutOfRangeException in the indexing below.
        if ((int) text >= _locale.Length)
        {
            // Reached only when the key is beyond the active table. English row 206 is its last,
            // so a value above 206 cast to L throws an IndexOutOfRangeException here.
            return Locale.Locale_English[(int) text];
        }
        // This is the common path, where the active table has a row for the key. The row is
        // returned as stored, with no case change or formatting.
        return _locale[(int) text];
    }
}
