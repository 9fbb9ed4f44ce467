// The map facade's callers name its event namespaces by their last parts (SPRouteMap.SPMapEvent...,
// SPMapEvent.MAPPoint, SPMAPEventData.MAPEventData); these aliases give those names.
global using SPRouteMap = SPRouteMapFacade.SPRouteMap;
global using SPMapEvent = SPRouteMapFacade.SPRouteMap.SPMapEvent;
global using SPMAPEventData = SPRouteMapFacade.SPRouteMap.SPMapEvent.SPMAPEventData;
// BVMapManager is the library's BVMapAdapter.
global using BVMapManager = SelraRix.BVMapAdapter;
