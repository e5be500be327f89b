namespace lanvavik
{
	/// <summary>
	/// Progress history page (VIEWHISTORY_PAGE) of the Professional edition. It is the four-graph
	/// page of ViewHistorySSH, which already answers this page's commands (coherence bands,
	/// history report, back); the home edition opens ViewHistorySSH itself.
	/// </summary>
	public class ViewHistory : ViewHistorySSH
	{
		/// <summary>
		/// Form1 reopens the page with OpenPar after a language change; the history is the
		/// current client's, so the ID is not needed.
		/// </summary>
		public void OpenPar(int ID)
		{
			Open();
		}
	}
}
