/// <summary>
/// Names the four tournament grades by TnmtState's rookie-to-master constants.
/// </summary>
public enum TnmtGrade
{
	One = TnmtState.grade_rookie,
	Two = TnmtState.grade_amateur,
	Three = TnmtState.grade_expert,
	Four = TnmtState.grade_master,
}
