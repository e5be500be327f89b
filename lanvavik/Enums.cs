namespace lanvavik
{
	/// <summary>
	/// Commands sent by the toolbar, the left panel and the graph buttons to Form1.SendCommand,
	/// which passes what it does not handle itself to the current screen's SendCommand.
	/// ID_UNDEFINED is 0, a command that nothing handles.
	/// </summary>
	public enum tCommands
	{
		ID_UNDEFINED = 0,
		ID_10MINAUDIO,
		ID_5MINAUDIO,
		ID_ABORT_SESSION,
		ID_ADD_NOTE,
		ID_AUTOSCALE,
		ID_AUTOSCALE_BT,
		ID_BACKGROUND,
		ID_BACKUP,
		ID_CAPABILITY_GRAPH,
		ID_CAPABILITY_GRAPH2,
		ID_CHANGE_PASSWORD,
		ID_CHANGE_SESSION,
		ID_CHANGE_USER_ID,
		ID_CLEAR,
		ID_CLIENT,
		ID_COMPACT,
		ID_CONFIG,
		ID_CREATE_NEW_PATIENT,
		ID_DATABASE,
		ID_DELETE_PATIENT,
		ID_DELETE_SESSION,
		ID_DISCARD,
		ID_DONTSAVE,
		ID_DONT_SAVE,
		ID_EDIT_ADMIN,
		ID_EDIT_NOTE,
		ID_EDIT_PATIENT,
		ID_EXIT,
		ID_EXPORT_SESSION,
		ID_FIND,
		ID_FOUR_GRAPH,
		ID_GENERAL,
		ID_GET_ACCESS_KEY,
		ID_GET_REMOTE_DB,
		ID_GO_BACK,
		ID_HEARTRATE_GRAPH,
		ID_HEARTRATE_GRAPH2,
		ID_HELP,
		ID_HR_SCORE_GRAPHS,
		ID_IMPORT_SESSION,
		ID_LEFTPANEL_OPENCLOSE,
		ID_LEVELNAME,
		ID_LINKED_SWEEP,
		ID_MCOMPACT,
		ID_OPEN,
		ID_PACER,
		ID_PACER_AUDIO,
		ID_PACER_AUDIO_DLG,
		ID_PACER_MODEL,
		ID_PRINTABLE_REPORT,
		ID_PRINT_KEY,
		ID_PRINT_REPORT,
		ID_READALL,
		ID_RECALCULATE,
		ID_RENAME,
		ID_RESET_DEFAULTS,
		ID_RESTART_SESSION,
		ID_RESTORE,
		ID_RUN_NEW,
		ID_SAVE,
		ID_SAVE_AS_DEFAULTS,
		ID_SCHEDULE,
		ID_SCORE_AUDIO,
		ID_SCORE_AUDIO_DLG,
		ID_SCORE_BANDS,
		ID_SCORE_GRAPH,
		ID_SCORE_GRAPH2,
		ID_SCROLL,
		ID_SELECT_ALL,
		ID_SELECT_FIRST,
		ID_SENDASEMAIL,
		ID_SEND_TO_ALL,
		ID_SESSION,
		ID_SESSION_SUMMARY,
		ID_SETTINGS_PATIENT,
		ID_SPECTRUM,
		ID_SPECTR_2D,
		ID_SPECTR_3D,
		ID_START_NEW,
		ID_START_RECORD,
		ID_START_SESSION,
		ID_STOP_SESSION,
		ID_SUBLIMINAL,
		ID_SUSTAINABILITY_GRAPH,
		ID_SUSTAINABILITY_GRAPH2,
		ID_SWEEP,
		ID_SWITCH_CLIENT,
		ID_TEMPORARY_USER,
		ID_TEXTPACER,
		ID_TRAINING,
		ID_TRAINING_SUMMARY,
		ID_UPDATE_KEY,
		ID_USERS,
		ID_VIEW_HISTORY,
		ID_VIEW_HISTORY2,
		ID_VIEW_HISTORY_REPORT,
		ID_VIEW_SELECTED,
		ID_XSCALE_DECR,
		ID_XSCALE_DECR_BT,
		ID_XSCALE_INCR,
		ID_XSCALE_INCR_BT,
		ID_YSCALE_DECR_BT,
		ID_YSCALE_INCR_BT,
		ID_ZOOM,
	}

	/// <summary>
	/// Screens built by Form1.ChangeService. Form1 keeps CurrentPage and PreviousPage as ints:
	/// ID_RUN_NEW is refused while CurrentPage is 5 (the training screen), and a temporary user
	/// sets PreviousPage to 1 (the login screen), so these numbers must stay.
	/// </summary>
	public enum tScreen
	{
		MAIN_PAGE = 0,
		SWITCHCLIENT_PAGE = 1,
		STARTMENU_PAGE = 2,
		NEWPATIENT_PAGE = 3,
		STARTTRAINING_PAGE = 4,
		TRAINING_PAGE = 5,
		CONFIG_PAGE,
		DATABASE_PAGE,
		EXPORT_PAGE,
		GETKEY_PAGE,
		GETREMOTEDB_PAGE,
		MODIFYSETT_PAGE,
		PACER_MODEL,
		PREVIEWREPORT_PAGE,
		PREVIEW_PAGE,
		PREVIEW_PAGE2,
		PRINTKEY_PAGE,
		REVIEWREPORT_PAGE,
		REVIEW_PAGE,
		REVIEW_PAGE2,
		SELECTSESSION_PAGE,
		UPDATEKEY_PAGE,
		USERS_PAGE,
		USER_PAGE,
		VIEWHISTORY2_PAGE,
		VIEWHISTORYREPORT_PAGE,
		VIEWHISTORY_PAGE,
	}

	/// <summary>
	/// Graph a caption button or a zoom refers to. ID_ALL (0) is no single graph.
	/// </summary>
	public enum GraphsID
	{
		ID_ALL,
		ID_RAW,
		ID_SCORE,
		ID_SPECTR,
		ID_BANDS,
		ID_RESP,
	}

	/// <summary>
	/// How SwitchClient asks for the user: from a list, by a typed ID, or not at all.
	/// </summary>
	public enum tLoginType
	{
		LOGIN_CB,
		LOGIN_MANUAL,
		LOGIN_NONE,
	}

	/// <summary>
	/// One graph caption button; the values are the bits of GrButtonType.
	/// </summary>
	public enum GrButton
	{
		AUTOSCALE_BT = 0x0001,
		YSCALE_INCR_BT = 0x0002,
		YSCALE_DECR_BT = 0x0004,
		XSCALE_INCR_BT = 0x0008,
		XSCALE_DECR_BT = 0x0010,
		ZOOM_BT = 0x0020,
		PACERAUDIO_BT = 0x0040,
		SCOREAUDIO_BT = 0x0080,
	}

	/// <summary>
	/// What a graph's Plot draws from the values it is given.
	/// </summary>
	public enum tGraphType
	{
		DIAGRAM_GRAPH,
		PROGRESS_GRAPH,
		PROGRESS2_GRAPH,
		PROGRESSDIAGR_GRAPH,
		SCATTER_GRAPH,
		SPECTR_GRAPH,
		SPECTR3D_GRAPH,
		TREND_GRAPH,
	}

	/// <summary>
	/// One column of the progress diagram: three stacked percentages (low, medium, high). A
	/// struct, so the callers can fill one value and add copies of it to a list.
	/// </summary>
	public struct tProgressDiagr
	{
		public float V1, V2, V3;
	}

	/// <summary>
	/// Two values of one point of a two-series progress graph.
	/// </summary>
	public struct tProgress2
	{
		public float V1, V2;
	}
}
