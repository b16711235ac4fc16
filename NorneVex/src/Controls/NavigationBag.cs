/*
 * Pairs a stacked page with the ContentPresenter that hosts it; as a record, two instances compare
 * equal by both values.
 */
namespace NorneVex.Controls;

public record NavigationBag(ContentPresenter Container, BasePage Content);
