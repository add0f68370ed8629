// Stand-in for the Tapjoy SDK: the two type names that ITapjoyEvent mentions (nothing calls them).
public class TapjoyEvent { }

public class TapjoyEventRequest { }
