/*
 * Holds one contracted player's id, contract period and opponent transfer id as XML attributes;
 * the empty constructor lets XmlSerializer create instances.
 */
using System.Xml.Serialization;
public class ContractPlayer {
    [XmlAttribute("id")]
    public int id;
    [XmlAttribute("contractPeriod")]
    public int contractPeriod;
    [XmlAttribute("oppPlayerTransferID")]
    public int oppPlayerTransferID;

    public ContractPlayer(int id,int contractPeriod,int OppPlayerTransferId)
    {
        this.id = id;
        this.contractPeriod = contractPeriod;
        this.oppPlayerTransferID = OppPlayerTransferId;
    }

    public ContractPlayer()
    {

    }
}
