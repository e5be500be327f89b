namespace lanvavik
	{
	/// <summary>
	/// The pacer model page as Form1 opens it outside the BioBalance edition. The page is the
	/// same as PacerModel: the rate is kept as chosen here, while BioBalance works it out from
	/// the inhale and exhale times (Pacer.Set).
	/// </summary>
	public class PacerModelSSH : PacerModel
	{
	}
}
