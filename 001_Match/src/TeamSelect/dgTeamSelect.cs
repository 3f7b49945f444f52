/*
 * Declares a callback type that receives the chosen team's data.
 */
namespace TeamSelect
{
	public delegate void dgOnTeamSelect( TeamBase teamData );
}
