/*
 * Kinds of roster entity; values number from zero in declaration order.
 */
namespace MFIntegrationEntity.Roster
{
	public enum EntityType
	{
		Member,
		Address,
		Email,
		CustomRosterField,
		MemberType,
		A,
		P
	}
}
