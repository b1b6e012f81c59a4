/// <summary>
/// Lets an Observable pass an int to each object watching it.
/// </summary>
public interface Observer {
	
	void observerUpdate (Observable myObservable, int variable);
}
