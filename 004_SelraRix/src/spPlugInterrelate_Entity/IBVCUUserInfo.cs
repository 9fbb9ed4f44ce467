/*
 * Exposes a user's name and group id along with four boolean flags.
 */
namespace spPlugInterrelate_Entity
{
    public interface IBVCUUserInfo : IBVCUBase
    {
        string UserName { get; }

		string GroupId { get; }

		bool groupadmin { get; }

		bool useradmin { get; }

		bool devadmin { get; }

		bool devassign { get; }
	}
}
