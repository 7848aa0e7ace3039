// Newbie: imported by AnnouncementCtr and ActivityCtr, which use no type from it. Declared so that the using directives resolve.
namespace Newbie { }
