/// <summary>
/// Registers observers and sends each of them an integer code.
/// </summary>
public interface Observable {
	
	void setObserver (Observer myObserver);
	
	void notifyObservers (int variable);
}
