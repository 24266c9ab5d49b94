// The quantities a RecordPopup lists the documents of. The parts list's covered quantity is the incoming
// documents, its remaining quantity the outgoing ones.
public enum AmountKind
{
    Incoming,
    Outgoing,
    Stock,
    Covered = Incoming,
    Remaining = Outgoing
}
