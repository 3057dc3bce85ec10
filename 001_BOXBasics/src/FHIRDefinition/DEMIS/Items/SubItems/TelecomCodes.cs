namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    /// <summary>
    /// FHIR ContactPoint.system: the kind of contact. Written by name.
    /// </summary>
    public enum TelecomSystem
    {
        phone,
        fax,
        email,
        pager,
        url,
        sms,
        other
    }

    /// <summary>
    /// FHIR ContactPoint.use: what the contact is meant for. Written by name.
    /// </summary>
    public enum TelecomIntentedUse
    {
        home,
        work,
        temp,
        old,
        mobile
    }
}
