/*
 * Pairs a status text with the badge style it is shown in.
 */
using NorneVex.Controls;

namespace NorneVex.Wrappers;

public record AttendanceStatusBadge(string Status, BadgeType type);
