namespace lanvavik
{
    /// <summary>
    /// Members take the default values 0 to 3 in declaration order, so reordering changes any
    /// language choice stored or compared as a number.
    /// </summary>
    public enum tLanguage
    {
        ENGLISH,
        FRENCH,
        SPAIN,
        GERMAN
    }

    /// <summary>
    /// The four quarters take values 0 to 3; QUATERNUMBER comes last and so equals 4, the count of
    /// real quarters, usable as an array length or loop bound.
    /// </summary>
    public enum tQuaters
    {
        QUATER_1,
        QUATER_2,
        QUATER_3,
        QUATER_4,
        /// <summary>
        /// Must stay the final member: adding a quarter after it would break its use as the count.
        /// </summary>
        QUATERNUMBER,
    }

    /// <summary>
    /// Slope categories run from most negative (0) to most positive (4) in declaration order, so
    /// numeric comparisons between members follow the slope direction.
    /// </summary>
    public enum tCATEGORY
    {
        CAT_HIGHNEGATIVE,
        CAT_LOWNEGATIVE,
        CAT_NOSLOPE,
        CAT_LOWPOSITIVE,
        CAT_HIGHPOSITIVE,
        /// <summary>
        /// Equals 5, the number of categories; any new category belongs before this member so the
        /// count stays correct.
        /// </summary>
        CATEGORYNUMBER,
    }

    /// <summary>
    /// Score bands ascend from low (0) to superb (3); code that indexes arrays by band relies on
    /// this order.
    /// </summary>
    public enum tBANDLEVEL
    {
        BL_LOW,
        BL_MEDIUM,
        BL_HIGH,
        BL_SUPERB,
        /// <summary>
        /// Equals 4, the count of bands, and must remain the last member.
        /// </summary>
        BANDNUMBER
    }

    /// <summary>
    /// Difficulty levels take values 0 to 2 in declaration order.
    /// </summary>
    public enum tPLAYERLEVEL
    {
        BEGINNERS,
        INTERMEDIATE,
        ADVANCED,
        /// <summary>
        /// Equals 3, the number of difficulty levels; keep it last.
        /// </summary>
        PLAYERLEVELNUMBER
    }

    /// <summary>
    /// Pairs a text key with its enum identifier and two strings. As a struct it is copied on
    /// assignment, so a change made to a copy taken out of an array or list does not reach the
    /// stored element.
    /// </summary>
    public struct XMLStr
    {
        public string Tag;
        /// <summary>
        /// Default value is the first StringID member, so an entry whose identifier was never set
        /// reads as ID_REENTER_ID_PW rather than as an empty value.
        /// </summary>
        public StringID iTag;
        public string Content;
        public string Translation;
    }

    /// <summary>
    /// Each identifier's numeric value is its position in this list, starting at 0. Inserting or
    /// removing a member shifts every later value, so any table or array indexed by these values
    /// has to change with it; adding new members only at the end keeps the existing values stable.
    /// </summary>
    public enum StringID
    {
        ID_REENTER_ID_PW,
        ID_PROGRAM_NAME,
        ID_FAILED_TO_CONNECT,

        ID_MENU_HEART_RATE,
        ID_MENU_REG_POWER,
        ID_MENU_SCORE_CONSIST,
        ID_MENU_SCORE_BANDS,
        ID_MENU_HR_REG_POWER,

        ID_MENU_GO_BACK,
        ID_MENU_SELECT,
        ID_MENU_VIEW,
        ID_MENU_COMMANDS,

        ID_MENU_HR_GRAPH,
        ID_MENU_HR_SPECTRUM,
        ID_MENU_SCORE_GRAPH,
        ID_MENU_COMMENTS,
        /// <summary>
        /// A second entry with similar wording; it keeps its own value and is not an alias of
        /// ID_MENU_SCORE_BANDS.
        /// </summary>
        ID_MENU_SCORE_BANDS2,
        ID_MENU_SPECTRUM_GRAPH,
        ID_MENU_SESSION_SUMMARY,
        ID_MENU_PRINTABLE_REPORT,
        ID_MENU_HR_SCORE_GRAPH,

        ID_MENU_START_RECORD,
        ID_MENU_RESTART_RECORD,
        ID_MENU_ABORT_SESSION,
        ID_MENU_PACER_AUDIO,
        ID_MENU_SCORE_AUDIO,
        ID_MENU_INCR_PACER,
        ID_MENU_DECR_PACER,

        ID_MENU_AUTOSCALE,
        ID_MENU_EXPAND_Y,
        ID_MENU_SHRINK_Y,
        ID_MENU_EXPAND_X,
        ID_MENU_SHRINK_X,
        ID_MENU_ZOMM,

        ID_MENU_SAVE,
        ID_MENU_DONT_SAVE,
        ID_MENU_START_NEW,
        ID_MENU_PRINT_NEW,
        ID_MENU_PRINT_REPORT,

        ID_MENU_SESSION,
        ID_MENU_RUN,
        ID_MENU_VIEW_SELECTED,
        ID_MENU_VIEW_HISTORY,
        ID_MENU_DISCARD,
        ID_MENU_CLEAR,
        ID_MENU_CHANGE_USER_ID,
        ID_MENU_CHANGE_PW,
        ID_MENU_COMMAND,

        ID_MENU_MODE,
        ID_MENU_HELP,
        ID_MENU_HELP_CONTENT,
        ID_MENU_VISIT_BC,
        ID_MENU_ABOUT,
        ID_MENU_EDIT,
        ID_MENU_CLIENT,
        ID_MENU_LOGOUT,
        ID_MENU_DATABASE,

        ID_MENU_SWITCH_CLIENT,
        ID_MENU_TOGGLE_CP,
        ID_MENU_SAVE_AS_DEFAULT,
        ID_MENU_RESET_DEFAULTS,

        ID_MENU_PACER_MODEL,

        ID_CLIENT,
        ID_SESSION,
        ID_SWITCH_CLIENT,
        ID_LOGOUT,
        ID_EDIT_COMMANDS,
        ID_SPECIAL_COMMANDS,
        ID_CLIENT_OPERATIONS,
        ID_CREATE_NEW,
        ID_EDITUT,
        ID_DELETE,
        ID_SETTINGS,
        ID_SELECT_ALL,
        ID_RUN_NEW,
        ID_VIEW_SELECTED,
        ID_VIEW_HISTORY,
        ID_EXPORT,
        ID_SESSION_OPERATIONS,
        ID_START_SESSION,
        ID_RESET_DEFAULTS,
        ID_SAVE_AS_DEFAULTS,
        ID_DISCARD,
        ID_SAVE,
        ID_CLEAR,
        ID_CHANGE_USER_ID,
        ID_CHANGE_PASSWORD,
        ID_SESSION_COMMANDS,
        ID_DONT_SAVE,
        ID_START_NEW,
        ID_SELECT_VIEW,
        ID_SESSION_SUMMARY,
        ID_PRINTABLE_REPORT,
        ID_HR_SCORE_GRAPHS,
        ID_PRINT_TASKS,
        ID_PRINT_VIEW,
        ID_PRINT_REPORT,

        ID_SESSION_LIST,
        ID_GO_BACK,

        ID_HR_REG_PW,
        ID_SCORE_BANDS,

        ID_SESSION_CONTROL,
        ID_START_RECORDING,
        ID_RESTART_SESSION,
        ID_ABORT_SESSION,

        ID_AUDIO_CONTROL,
        ID_PACER_AUDIO,
        ID_SCORE_AUDIO,
        ID_PACER_CONTROL,
        ID_SHOW_PACER,

        ID_SCORE_GRAPH,
        ID_HR_SPECTRUM,
        /// <summary>
        /// Separate from ID_SCORE_BANDS; both exist as distinct values despite the similar names.
        /// </summary>
        ID_SCOREBANDS,
        ID_COMPANY_NAME,

        ID_PLEASE_ENTER,
        ID_USER_ID,
        ID_PASSWORD,
        ID_LOGIN,
        ID_CONF_SETTINGS,
        ID_DIFF_LEVEL,
        ID_BEGINNER,
        ID_INTERMEDIATE,
        ID_ADVANCED,
        ID_TRAINING_LENGTH,
        ID_5_MINUTES,
        ID_10_MINUTES,
        ID_15_MINUTES,
        ID_UNLIMITED,
        ID_AUTO_START_RECORD,
        ID_AUTO_SAVE,
        ID_SHOW_BREATH_PACER,
        ID_USE_SCORE_AUDIO,
        ID_LOW,
        ID_MED,
        ID_HIGH,
        ID_SUPERB,
        ID_USE_PACER_AUDIO,
        ID_SELECT_SOUND_SCH,
        ID_CLOSE,

        ID_MHRT,
        ID_ACH_TRAIN_SCORE,
        ID_REG_PW,
        ID_TRAIN_CONSIST,
        ID_SELECT_SOUND_FOR_SCORE,

        ID_DATE_TIME,
        ID_LENGTH,
        ID_PR_PARAMETER,
        ID_PR_UNIT,
        ID_PR_VALUE,
        ID_PR_REFERENCE,
        ID_PR_MHRT,
        ID_PR_ACH_SCORE,
        ID_PR_CONSISTENCY,
        ID_PR_REG_PW,
        ID_PR_BR_PACER_RATE,
        ID_PR_BPM,
        ID_PR_PROC,
        ID_PR_MS2HZ,

        ID_PR_BRMIN,

        ID_PR_NAME,
        ID_PR_GENDER,
        ID_PR_AGE,
        ID_PR_DATE_TIME,
        ID_PR_DIFFICULTY,
        ID_PR_DURATION,
        ID_PR_SESSION_SUMMARY_TITLE,
        ID_PR_HRTBPM,
        ID_PR_TRNSCORE,
        ID_PR_HRTSPECTRUM,
        ID_PR_SCORE_BANDS,
        ID_PR_SESSION_COMMENTS,
        ID_PR_NO_SPEC_COMMENTS,
        ID_PR_COPYRIGHT,
        ID_PR_SESSION_NOT_SAVED,
        ID_NAME,
        ID_GENDER,
        ID_AGE,
        ID_NUMBER_OF_SESSION,
        ID_START_NEW_TRAINING,
        ID_TR_EDIT_CLIENT,
        ID_TR_COMMENT,
        ID_TR_EMAIL,
        ID_TR_PHONE,
        ID_TR_ZIP,
        ID_TR_STATE,
        ID_TR_CITY,
        ID_TR_STREET,
        ID_TR_GENDER,
        ID_TR_DOB,
        ID_TR_NICKNAME,
        ID_TR_LAST_NAME,
        ID_TR_FIRST_NAME,
        ID_TR_USER,
        ID_TR_CURRENT_PW,
        ID_TR_NEW_PW,
        ID_TR_REENTER_PW,
        ID_TR_FEMALE,
        ID_TR_MALE,

        ID_TRAIN_PACER,
        ID_TRAIN_HRT,
        ID_TRAIN_SCORE,
        ID_TRAIN_SPECTRUM,
        ID_TRAIN_SCORE_BANDS,
        ID_TRAIN_HISTORY,
        ID_HIST_CONSIST,
        ID_PR_DATES,
        ID_PR_TOTAL_SES,
        ID_PR_HISTORY_TITLE,

        ID_DATABASE_HEADER,
        ID_DATABASE_OPERATIONS,
        ID_FIND,
        ID_FAILED_TO_CREATE,
        ID_OPEN,
        ID_RENAME,
        ID_BACKUP,
        ID_RESTORE,
        ID_COMPACT,
        ID_NEW_DB,
        ID_DB_IS_BACKUP_BEG,
        ID_DB_IS_BACKUP_END,
        ID_DB_IS_RESTORED_BEG,
        ID_DB_IS_RESTORED_END,
        ID_DB_IS_COMPACTED_BEG,
        ID_DB_IS_COMPACTED_END,
        ID_DB_DELETE,

        ID_TB_DATABASE,
        ID_USERS,
        ID_TR_EDIT_USER,

        ID_USER,

        ID_PACER_MODEL,
        ID_INHALE,
        ID_HOLD,
        ID_EXHALE,
        ID_PAUSE,
        ID_CONF_PACER_MODEL,
        ID_WRONG_PACER_PAR,

        ID_UPDATE,

        ID_EXP_SESSION_DATA,
        ID_EXP_CLIENT,
        ID_EXP_TOT_SESSIONS,
        ID_EXP_SELECT_OPTIONS,
        ID_EXP_CLIENT_INFO,
        ID_EXP_SES_RESULTS,
        ID_EXP_HRT_INTERVALS,
        ID_EXP_SELECT_FORMAT,
        ID_EXP_COMMA,
        ID_EXP_EXCELL,
        ID_EXP_XML,

        ID_XML_DATE_TIME,
        ID_XML_DIFFICULTY,
        ID_XML_DURATION,
        ID_XML_MHRT,
        ID_XML_ACH_SCORE,
        ID_XML_CONSISTENCY,
        ID_XML_REG_PW,
        ID_XML_BR_PACER_RATE,

        ID_XML_COMMENT,
        ID_XML_EMAIL,
        ID_XML_PHONE,
        ID_XML_ZIP,
        ID_XML_STATE,
        ID_XML_CITY,
        ID_XML_STREET,
        ID_XML_GENDER,
        ID_XML_DOB,
        ID_XML_NICKNAME,
        ID_XML_LAST_NAME,
        ID_XML_FIRST_NAME,

        ID_XML_HRT_INTERVALS,

        ID_VERSION,

        ID_CLIENT_DELETE,
        ID_SESSION_DELETE,

        ID_CANT_DELETE_WDBASE,
        ID_CORRECT_DB_NAME,

        ID_CHECK_INPUT,
        ID_REENTER_PW,

        ID_REENTER_NONUNIDPW,

        ID_ABOUT_CR,

        ID_OK,
        ID_MESSAGE,

        ID_LOAD_HISTORY,
        ID_STOP_SESSION,

        ID_ADM_DELETE,
        ID_CANT_DELETE_ADMIN,

        ID_MENU_NEW,
        ID_MENU_DELETE,
        ID_MENU_SETTINGS,
        ID_MENU_SELECTALL,
        ID_MENU_OPEN,
        ID_MENU_EXPORT,
        ID_MENU_RENAME,
        ID_MENU_BACKUP,
        ID_MENU_RESTORE,
        ID_MENU_COMPACT,

        ID_1_MINUTES,
        ID_2_MINUTES,

        ID_ACCTIME,
        ID_BR_RATE,

        ID_CLIENT_ACTIONS,
        ID_VIEW_SESSION,

        ID_COMMENTS,

        ID_LANGUAGES,
        /// <summary>
        /// Only English and French sit here; the Spanish and German identifiers were appended later
        /// in the list, so their numeric order does not follow tLanguage.
        /// </summary>
        ID_ENGLISH,
        ID_FRENCH,

        ID_PACER_RATE,

        ID_REMOTE_DB_ACCESS,
        ID_GET_ACCESS_KEY,
        ID_UPDATE_KEY,
        ID_PRINT_KEY,
        ID_GET_REMOTE_DB,
        ID_PRINTKEY1,
        ID_PRINTKEY2,
        ID_PRINTKEY3,
        ID_PRINTKEY4,
        ID_PRINTKEY5,
        ID_PRINTKEY6,
        ID_ENTER,
        ID_ACCESS_UPDATE_KEY,
        ID_SAVE_KEY,
        ID_REINSTALL_KEY,
        ID_PRINT_KEY_CARD,
        ID_USE_KEY,
        ID_ACCESS_KEY,
        ID_YOUR_CLIENT_KEY,
        ID_SUCCESS_KEY,
        ID_DB_KEY,
        ID_ENTER_KEY,
        ID_YOUR_KEY,
        ID_HAVE_KEY,

        ID_EXPORT_FILE,
        ID_EXPORT_CLICK,
        ID_BROWSE,

        ID_TR_CREATE_CLIENT,
        ID_SPECTR_3D,
        ID_SPECTR_2D,
        ID_TR_CREATE_CLIENT_H,

        ID_LOAD_CLIENTS,
        ID_FOUR_GRAPH,
        ID_SEND_TO_ALL,
        /// <summary>
        /// Placed far from ID_ENGLISH and ID_FRENCH, so language identifiers cannot be obtained by
        /// adding a tLanguage value to ID_ENGLISH.
        /// </summary>
        ID_SPAIN,

        ID_PR_BR_RATE,
        ID_PR_COMODUALTION,

        ID_RESPIRATION,

        ID_CHECK_FN,
        ID_CHECK_ZIP,
        ID_REENTER_ID,
        ID_EXIST_DB_NAME,
        ID_CHECK_DOB,
        ID_SAVE_SETTINGS,

        ID_TRAINING,
        ID_XML_MNHRT,
        ID_CAPABILITY,
        ID_SUSTAINABILITY,
        ID_TOP_CHART,
        ID_BOTTOM_CHART,

        ID_CHART_REPORT,

        ID_PROGRAM_NAME_HOME,
        ID_MENU_EDIT_ADMIN,

        ID_COLLECT_DATA,
        ID_COLLECT_DATA2,
        ID_COLLECT_DATA_BL,
        ID_30_SECONDS,
        ID_SET_PACER_TO,
        ID_HIDE_PACER,
        ID_NOSOUND,
        ID_SENDASEMAIL,

        ID_IMPORT,
        ID_XML_SPECTRWINDOW,
        ID_TR_SENDEMAIL,
        ID_TR_SENDEMAIL_TEXT,
        ID_XML_PACER_RATE,
        ID_TRNSCORE_AND_CONSIST,

        ID_UNCORRECT_FORMAT_IMPORT_FILE,
        ID_SUCH_RECORD_EXIST,
        ID_SUCH_PATIENT_RECORD_NOT_EXIST,
        ID_SUCH_PATIENT_RECORD_EXIST,
        ID_UNZIP_FILE_ERROR,
        ID_YOU_ARE_ABOUT_TO_ADD,

        ID_PLEASE_CHANGE_SETTINGS,

        ID_WEB_SITE,

        ID_CONFIG,
        ID_HELP,
        ID_EDIT_ADMIN,
        ID_LCONFIG,
        ID_AUTO_UPDATE,
        ID_VIEW_MENU,
        ID_TEMPORARY_USER,

        ID_PLEASE_ANSWER_HINT,
        ID_HINT_RESP,
        ID_PW_HINT,

        ID_STATUS,
        ID_START_RECORD,
        ID_SAVE_RESULT,
        ID_USER_INFO,
        ID_USER_SETTINGS,
        ID_SESSIONS,

        ID_AUTO,
        ID_MANUAL,
        ID_YES,
        ID_NO,

        ID_READ_UPDATE,
        ID_NOIMAGE,
        ID_FEEDBACK,
        ID_BACKGROUND,
        ID_SUBLIMINAL,
        ID_FEEDBACK_CONTROL,

        ID_ADMIN_ACTIONS,

        ID_DISCLAIMER,
        ID_USER_MANUAL,
        ID_COACHING,
        ID_ASQ_QUESTIONES,
        ID_OTHER_PRODUCTS,

        /// <summary>
        /// Also out of sequence with the other language identifiers; map from tLanguage explicitly
        /// rather than by offset.
        /// </summary>
        ID_GERMAN,
        ID_GENERAL,
        ID_SUBLIMINAL_PRIMING,
        ID_SCORE_AVERAGE,
        ID_SHOW_NEXT_TIME,
        ID_USE_TRAINING_AUDIO,
        ID_START_AT_SCORE,
        ID_RESET_SOUND_ON_START,
        ID_USE_FEEDBACK_IMAGE,
        ID_USE_SUBLIMINAL_IMAGE,
        ID_USE_SUBLIMINAL_TEXT,
        ID_SUBLIMINAL_BACKGRPOUND_IMAGE,
        ID_RANDOM_POSITION,
        ID_DURATION_MS,
        ID_FREQUENCY_HZ,
        ID_OPACITY_PR,
        ID_TEXT_COLOR,
        ID_LOOP,

        ID_NEWCREATED_DB,
        ID_CORRECT_DB_NAME2,
        ID_COPY_FILE_ERROR,

        ID_STOP_SESSION_CONF,
        ID_ABORT_SESSION_CONF,

        ID_COLLECT_DATA3,
        ID_OPTIONS,
        ID_SCORE_AVERAGE_AT,
        ID_SCORE_AVERAGE_FB,
        ID_CHECK_FREQ_DURATION,
        ID_CHECK_QUESTION,
        ID_CHECK_RESPONSE,
        ID_SAVE_NOTES,
        ID_SUBLIMINAL_SETTINGS,
        ID_ADVANCED_SETTINGS,
        ID_HRT_FILTER,
        ID_PROGRAM_NAME_PERSONAL,
        ID_PERIOD_MS,
        ID_MIDI_DEVICE,
        ID_DEVICE_ISNOT_DETECTED,
        ID_DEVICE_ISNOT_DETECTED2,
        ID_DELAY,
        ID_USE_PERSONAL_TEXT,
        ID_SELECT_FILE,
        ID_PACER_SETTINGS,
        ID_TEXT_PACER,
        ID_STANDARD_PACER,
        ID_TEXT,
        ID_BACKGROUND_IMAGE,
        ID_EXPANDING_TEXT,
        ID_MAXIMIZE_SIZE,
        ID_MINIMIZE_SIZE,
        ID_RANDOM,
        ID_FADING_TEXT_IMAGE,
        ID_FADING_IMAGE,
        ID_MINIMAL_OPACITY,
        ID_MAXIMAL_OPACITY,
        ID_SCHEDULE,
        ID_SWITCH_PACER,
        ID_TEXT_INHALE,
        ID_TEXT_EXHALE,
        ID_ENABLE_SCHEDULE,
        ID_REPEAT_ACTION,
        ID_BACKGRPUND_IMAGE,
        ID_MESSAGE_COLOR,
        ID_MESSAGE_FONT_SIZE,
        ID_MESSAGE_DURATION,
        ID_MESSAGE_POSITION,
        ID_LEFT,
        ID_RIGHT,
        ID_CENTER,
        ID_TOP,
        ID_BOTTOM,
        ID_VCENTER,
        ID_PREVIEW,
        ID_TEXT_IN_BALL,
        ID_FONT_CHANGE_COLOR,
        ID_MOVING_FONT_SIZE,
        ID_MOVING_FONT_COLOR,
        ID_DIRECTION,
        ID_VERTICAL,
        ID_HORIZONTAL,
        ID_FONT_COLOR,
        ID_PACER_SOUND_FILE,

        ID_HOUR,
        ID_MIN,

        ID_BIN_EXP_EXC,

        ID_COMPRESSED,

        ID_TR_SENDEMAIL_TEXT_HOME,
        ID_COMPANY_NAME_HOME,
        ID_PR_COPYRIGHT_HOME,
        ID_MENU_VISIT_BCWS,

        ID_5MINAUDIO,
        ID_10MINAUDIO,
        ID_NOAUDIO,

        ID_DEVICE_CODE,
        ID_DEVICE_BC_1200,
        ID_DEVICE_NUMBER,
        ID_DEVICE_CODE_ERROR,

        ID_TRAINING_AUDIO,

        ID_AUTO_EXPORT,
        ID_AUTO_EXPORT_OK,
        ID_AUTO_EXPORT_BAD,

        ID_PROGRAM_NAME_OLD,
        ID_EXPORT_N_SESSIONS,
        ID_SHOW_DEVICES,
        ID_DEVICE_CODE_BTPPG,

        ID_SAVE_NOTE,
        ID_ADD_NOTE,
        ID_EDIT_NOTE,
        ID_SAVE_MARKERS,
        ID_INPUT_MARKER_TEXT,
        ID_SELECT_MARKER,
        ID_EDIT_MARKER,
        ID_TIME,

        ID_PROGRAM_NAME_HTHOME,

        ID_BASELINE,
        ID_TRAINING_HE,
        ID_LOW_HE,
        ID_MED_HE,
        ID_HIGH_HE,
        ID_SUPERB_HE,
        ID_CAPABILITY_HE,
        ID_SCORE_GRAPH_HE,
        ID_TRAIN_SCORE_HE,
        ID_XML_MNHRT_HE,

        ID_NEW_USER,
        ID_CURRENT,
        ID_AVERAGE,

        ID_SENDLOG,
        ID_FINGEROFF,
        ID_BLEDISCONNECTED,
        /// <summary>
        /// Currently the last member; its value plus one is the total number of identifiers, so new
        /// identifiers added after it leave all existing values unchanged.
        /// </summary>
        ID_MAXRSSTR,
    }
}
